/*
 * Renders the schema's prize items as a horizontal strip for a right-to-left scrolling scene.
 * count_size estimates the strip size, draw paints each visible item's image and caption at a
 * fixed pitch, and scroll copies part of the base class's cache_img onto the target while
 * advancing cur_pos. All three read sizes from the current schema's prize image layout, and the
 * gap between items is half the image width.
 */
using BaseLib;
using Obremex.CommonLib.IO;
using Obremex.LuckyDraw.ResourceCache;
using SharpDX;
using SharpDX.Direct2D1;
using SharpDX.DirectWrite;
using System.Drawing;
using System.Windows.Forms;

namespace Obremex.LuckyDraw
{
    public class PrizeScrollScene : ScrollScene
    {
        public PrizeScrollScene()
        {
        }

        /// <summary>
        /// Width is the image width plus the half-width gap, for every item, hidden ones included.
        /// For example, width 200 gives a gap of 100, and three items give 900. If the title text
        /// format can't be obtained, a fixed 100 by 100 size is returned.
        /// </summary>
        public override Size2F count_size(SharpDX.DirectWrite.Factory factory_dw, object param1 = null, object param2 = null)
        {
            Size2F cache_size = new Size2F(100, 100);
            LuckyFont lfTitle = Global.CurSchema.LuckyItemTitle.Font;

            var tfTitle = Global.Controller.GetResourceValue<TextFormat>(lfTitle, factory_dw, 1);
            if (tfTitle == null)
            {
                return cache_size;
            }

            // RectAuto.Width is an int, so the halving truncates before the float assignment: 201
            // gives 100.
            float len = (Global.CurSchema.PrizeImage.Layout.RectAuto.Width) / 2;
            float max_h = 0, all_width = 0;

            int w = Global.CurSchema.PrizeImage.Layout.RectAuto.Width;
            foreach (var item in Global.CurSchema.LuckyItems)
            {
                all_width += (w + len);
                // Only the first item's caption sets the height: its text height plus the image
                // height plus 10.
                if (max_h == 0)
                {
                    max_h = SharpDX2DHelper.get_text_size(factory_dw, tfTitle, item.Title.Caption).Height + Global.CurSchema.PrizeImage.Layout.RectAuto.Height + 10;
                }
            }

            return new Size2F(all_width, max_h);
        }

        public override void draw(WicRenderTarget rt, SharpDX.DirectWrite.Factory factory_dw, object param1 = null, object param2 = null)
        {
            // ScrollArea must be assigned before drawing. A zero or negative area draws nothing.
            Rectangle rect = ScrollArea.Layout.RectOccupy;

            if (rect.Width <= 0)
                return;
            if (rect.Height <= 0)
                return;

            LuckyFont lfTitle = Global.CurSchema.LuckyItemTitle.Font;
            //奖项之间的间距
            int len = (Global.CurSchema.PrizeImage.Layout.RectAuto.Width) / 2;
            int w = 0;
            foreach (var item in Global.CurSchema.LuckyItems)
            {
                w += (Global.CurSchema.PrizeImage.Layout.RectAuto.Width + len);
            }

            var tfTitle = Global.Controller.GetResourceValue<TextFormat>(lfTitle, factory_dw, 1);
            if (tfTitle == null)
            {
                return;
            }
            // The brush comes from the controller keyed by the title colour and this render
            // target.
            var brushTitle = Global.Controller.GetResourceValue<SolidColorBrush>(lfTitle.Color, rt, 1);
            if (brushTitle == null)
                return;

            float x = 0;
            float y = 0;
            foreach (var item in Global.CurSchema.LuckyItems)
            {
                // Hidden items are skipped without advancing x, so the next visible item takes
                // their slot.
                if (item.IsHiddenInStartPage)
                {
                    continue;
                }

                string txt = item.PrizeName;
                if(string.IsNullOrEmpty(txt))
                {
                    txt = item.Title.Caption;
                }
                var txtSize = SharpDX2DHelper.get_text_size(factory_dw, tfTitle, txt);
                // This y is used only when no bitmap is drawn. Integer halves apply to the first
                // two terms: with a rect height of 400, an image height of 200 and a text height
                // of 30, y is 200 - 100 + 15 = 115.
                y = rect.Height / 2 - Global.CurSchema.PrizeImage.Layout.RectAuto.Height / 2 + txtSize.Height / 2;

                var txtRect = new System.Drawing.RectangleF(x, y, Global.CurSchema.PrizeImage.Layout.RectAuto.Width, Global.CurSchema.PrizeImage.Layout.RectAuto.Height);

                string imgFullName = string.Format("{0}\\Schema\\Images\\Items\\{1}", BaseLib.BaseGlobal.RootPath, item.Image.Name);
                if (System.IO.File.Exists(imgFullName))
                {
                    // The render target's hash is part of the key, so a bitmap created for one
                    // target is not fetched for another.
                    string key = string.Format("LuckyItem.Bitmp.{0}.{1}", item.Image.Name, rt.GetHashCode());
                    var bitmap = Manager.GetValue<SharpDX.Direct2D1.Bitmap>(key);

                    if (bitmap == null && System.IO.File.Exists(imgFullName))
                    {
                        bitmap = (SharpDX.Direct2D1.Bitmap)Global.Controller.CreateBitmap(imgFullName, rt);
                        Manager.SetValue(key, bitmap);
                    }
                    if (bitmap != null)
                    {
                        var src_rect = new SharpDX.Mathematics.Interop.RawRectangleF(0, 0, bitmap.PixelSize.Width, bitmap.PixelSize.Height);
                        // The whole bitmap is scaled into the item's slot at the top of the strip,
                        // at layout width and height.
                        rt.DrawBitmap(bitmap, new SharpDX.Mathematics.Interop.RawRectangleF(x, 0, x + Global.CurSchema.PrizeImage.Layout.RectAuto.Width, Global.CurSchema.PrizeImage.Layout.RectAuto.Height)
                            , 1, BitmapInterpolationMode.Linear, src_rect);

                        // After an image, the caption is centred under it, 10 pixels below. With x
                        // 0, image width 200 and text width 60, X is 0 + 100 - 30 = 70.
                        txtRect = new System.Drawing.RectangleF(txtRect.X + txtRect.Width / 2 - txtSize.Width / 2, Global.CurSchema.PrizeImage.Layout.RectAuto.Height + 10, bitmap.PixelSize.Width, bitmap.PixelSize.Height + 10);
                    }
                }
                rt.DrawText(txt, tfTitle, SharpDX2DHelper.toRawRect(txtRect), brushTitle);

                // The pitch matches count_size: the image width plus half of it.
                x += (Global.CurSchema.PrizeImage.Layout.RectAuto.Width + len);
            }
        }

        public LuckyScrollArea ScrollArea
        {
            get;
            set;
        }

        /// <summary>
        /// 绘制已滚动
        /// </summary>
        public override void scroll(SharpDX.Direct2D1.RenderTarget rt, Rectangle rectShow, object param1 = null, object param2 = null)
        {
            // cache_img must already exist. Its pixel size is the full strip that count_scroll
            // windows over.
            SizeF cache_size = new SizeF(cache_img.PixelSize.Width, cache_img.PixelSize.Height);

            SharpDX.Mathematics.Interop.RawRectangleF dest_rc = new SharpDX.Mathematics.Interop.RawRectangleF();
            SharpDX.Mathematics.Interop.RawRectangleF src_rc = new SharpDX.Mathematics.Interop.RawRectangleF();
            // count_scroll fills both rectangles by ref for right-to-left movement, based on
            // cur_pos.
            count_scroll(BaseLib.ScrollScene.ScrollType.RightToLeft, cache_size, rectShow, ref dest_rc, ref src_rc);

            rt.DrawBitmap(cache_img, src_rc, 1, BitmapInterpolationMode.Linear, dest_rc);

            // Each call moves 1 plus ResultScrollSpeed units, so a speed of 0 still moves 1 per
            // frame. Once StopScroll is set, the position freezes and the tip text is drawn over
            // rectShow if IsShowScrollTip is on.
            if (!StopScroll)
                cur_pos += 1 + Global.CurSchema.ResultScrollSpeed;//可以控制滚动的速度
            else
            {
                //绘制滚动完成后，抽奖项目提示
                string txt = " ** 点此开始滚动 ** ";
                if(Global.CurSchema.IsShowScrollTip)
                {
                    Global.Controller.DrawText(txt, Global.schemaManager.lfTip, rectShow);
                }                
            }
        }
    }
}
