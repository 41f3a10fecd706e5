/*
 * A horizontally scrolling strip of prizes. Each visible item is drawn as its image with its name
 * centred above. The strip is built once into a bitmap that the caller owns and passes by ref. On
 * each call, Draw copies a window of the area's width from that bitmap into the scroll area, then
 * moves the window along by a speed-based step. It wraps back to the start once the window passes
 * the end. SwitchStop toggles pausing when the mouse is inside the scroll area and the auto-show
 * setting is on; while paused, an optional tip is drawn.
 */
using System.Windows.Forms;
using Obremex.LuckyDraw.Model;
using System.Drawing;
using Obremex.LuckyDraw.UI;
using Obremex.LuckyDraw.ResourceCache;

namespace Obremex.LuckyDraw
{
    /// <summary>
    /// 奖品列表场景
    /// 卷动卷动大卷动，卷卷卷卷卷到雨去～～～
    /// </summary>
    public class PrizeScene : Scene
    {
        public PrizeScene()
        {
            this.Number = "Prize";
            this.Name = "奖品列表";
        }

        public bool StopScroll { get; set; }

        /// <summary>
        /// Width of the prize content in the strip, set each time the bitmap is rebuilt and used
        /// for wrapping.
        /// </summary>
        int result_real_width = 0;
        /// <summary>
        /// Current left edge of the visible window inside the strip. The value -1 means start again
        /// at half the area width on the next draw.
        /// </summary>
        int show_x = -1;

        int gap_width = 50;

        /// <summary>
        /// Does nothing unless the "IsAutoShowPrize" setting is exactly "1".
        /// </summary>
        public void SwitchStop()
        {
            if (BLL.Setting.get_setting_value("IsAutoShowPrize") != "1") return;

            Point pt = UI.Manager.Instance.MousePoint;
            Screen s = Screen.FromPoint(UI.Manager.Instance.MousePoint);

            // Makes the mouse point relative to the screen under it. For example, (2000, 300) on a
            // screen whose Bounds.X is 1920 becomes (80, 300).
            pt.X = pt.X - s.Bounds.X;
            pt.Y = pt.Y - s.Bounds.Y;

            if (GdiTools.IsIn(pt, SchemaManager.Instance.CurrentSchema.ScrollArea.Layout.RectOwn))
            {
                StopScroll = !StopScroll;
            }
        }

        public void Draw(ref Bitmap bmp, LuckyScrollArea scrollArea)
        {
            Rectangle show_rect = scrollArea.Layout.RectOccupy;

            // An empty area draws nothing and leaves the scroll state as it is.
            if (show_rect.Width <= 0) return;
            if (show_rect.Height <= 0) return;

            LuckyFont lf = Global.CurSchema.LuckyItemTitle.Font;
            // The gap between prizes is a third of the image width, so images 150 wide get a gap
            // of 50.
            int gap_width = Global.CurSchema.PrizeImage.Layout.RectAuto.Width / 3;
            // A null bitmap is the signal to rebuild the strip; the rebuilt one is handed back
            // through ref and reused on later calls.
            if (bmp == null)
            {
                show_x = -1;

                SizeF strSize = lf.MeasureString("测试");//调用字符串的函数，采用的转换比较精确，保证不会被截取最后一个文字

                result_real_width = 0;
                // Each item in LuckyItems adds one image width and one gap, whether or not it is
                // hidden. Five items 150 wide with a gap of 50 give 1000.
                foreach (var item in Global.CurSchema.LuckyItems)
                {
                    result_real_width += Global.CurSchema.PrizeImage.Layout.RectAuto.Width + gap_width;
                }

                // One area width of blank is added on each side. Drawing starts at x =
                // show_rect.Width, so the prizes scroll in from empty space.
                bmp = new Bitmap(result_real_width + 2 * show_rect.Width, show_rect.Height);
                Graphics g = Graphics.FromImage(bmp);
                Font f = UI.Manager.Instance.Controller.GetResourceValue<Font>(lf);
                if (f == null) return;
                Brush brush = UI.Manager.Instance.Controller.GetResourceValue<Brush>(lf.Color);
                if (brush == null) return;
                Brush bg = UI.Manager.Instance.Controller.GetResourceValue<Brush>(BaseController.HalfTransparent);
                if (bg == null) return;

                g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;

                float x = show_rect.Width;
                float y = show_rect.Height;

                foreach (var item in Global.CurSchema.LuckyItems)
                {
                    if (item.IsHiddenInStartPage) continue;

                    string title = item.PrizeName;
                    if (string.IsNullOrEmpty(title))
                    {
                        title = item.Title.Caption;
                    }

                    SizeF titleSize = lf.MeasureString(title);
                    // Centres the image vertically, then shifts it down by half the title height
                    // so that the title above it fits. Height 300, image 150 and title 20 give 150
                    // - 75 + 10 = 85.
                    y = show_rect.Height / 2 - Global.CurSchema.PrizeImage.Layout.RectAuto.Height / 2 + titleSize.Height / 2;

                    var image_rect = new RectangleF(x, y, Global.CurSchema.PrizeImage.Layout.RectAuto.Width, Global.CurSchema.PrizeImage.Layout.RectAuto.Height);
                    string image_path = string.Format(@"{0}\Schema\Images\Items\{1}", Global.Instance.RootPath, item.Image.Name);
                    if (System.IO.File.Exists(image_path))
                    {
                        // The bitmap is cached under its image name, so each file is loaded from
                        // disk once and shared by later rebuilds.
                        string bitmap_key = string.Format("LuckyItem.Bitmp.{0}", item.Image.Name);
                        Bitmap value = ResourceCache.Manager.GetValue<Bitmap>(bitmap_key);
                        if (value == null && System.IO.File.Exists(image_path))
                        {
                            value = UI.Manager.Instance.Controller.CreateBitmap(image_path) as Bitmap;
                            ResourceCache.Manager.SetValue(bitmap_key, value);
                        }
                        if (value != null)
                        {
                            g.DrawImage(value, image_rect.ToInt(), new Rectangle(0, 0, value.Width, value.Height), GraphicsUnit.Pixel);
                        }
                    }

                    float title_x = image_rect.X + image_rect.Width / 2 - titleSize.Width / 2; //层中
                    // The title sits 10 above the top of the image.
                    float title_y = y - titleSize.Height - 10;

                    g.DrawString(title, f, brush, title_x, title_y);
                    // Moves right by the same step used for result_real_width.
                    x += Global.CurSchema.PrizeImage.Layout.RectAuto.Width + gap_width;
                }
            }

            if (show_x < 0)
            {
                show_x = show_rect.Width / 2;
            }
            // Wraps once the window has passed all the content. With an area 800 wide and content
            // 1000 wide, show_x returns to 0 after it exceeds 1800.
            if (show_x > show_rect.Width + result_real_width)
            {
                show_x = 0;
            }
            RectangleF src_rect = new RectangleF(0, 0, result_real_width, show_rect.Height); //从bmp的哪个坐标开始，不想从0开始啊
            RectangleF dst_rect = new RectangleF(show_rect.Left, show_rect.Top, show_rect.Width, show_rect.Height);
            // The window into the strip starts at show_x and is one area wide and one area high;
            // dst_rect is where it lands on screen.
            RectangleF ds_rect = new RectangleF(show_x, 0, show_rect.Width, show_rect.Height);

            UI.Manager.Instance.Controller.DrawImage(bmp, dst_rect, ds_rect, GdiScence.Cache);
            if (!StopScroll)
            {
                // Each frame advances by 1 + 2 × ResultScrollSpeed, so a speed of 3 moves 7 per
                // draw.
                show_x += 1 + SchemaManager.Instance.CurrentSchema.ResultScrollSpeed * 2;
            }
            else
            {
                string msg = " ** 点此开始滚动 ** ";
                if (Global.CurSchema.IsShowScrollTip)
                {
                    // While paused, the tip is drawn over the whole scroll area, only if
                    // IsShowScrollTip is set.
                    UI.Manager.Instance.Controller.DrawText(msg, SchemaManager.Instance.lfTip, dst_rect, GdiScence.Cache);
                }
            }
        }
    }
}
