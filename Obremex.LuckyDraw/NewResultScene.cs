/*
 * Lays out and paints the list of winners shown in a result scroll. mergeResult reduces
 * ShowResults to one entry per prize caption and reloads that entry's winners from the goal store.
 * count_size walks that list to total the pixel height the list needs. draw walks it again with
 * the same spacing rules to paint captions, names and pictures onto a WIC render target. scroll
 * then shows a window of the cached image and moves cur_pos each frame until scrolling stops.
 * count_size and draw must keep the same row and spacing arithmetic, or the measured height will
 * not match what is painted.
 */
using BaseLib;
using Obremex.LuckyDraw;
using Obremex.LuckyDraw.BLL;
using SharpDX;
using SharpDX.Direct2D1;
using SharpDX.DirectWrite;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Bitmap = SharpDX.Direct2D1.Bitmap;
using BitmapInterpolationMode = SharpDX.Direct2D1.BitmapInterpolationMode;
using Brush = SharpDX.Direct2D1.Brush;
using Factory = SharpDX.DirectWrite.Factory;
using FontStyle = SharpDX.DirectWrite.FontStyle;
using Rectangle = System.Drawing.Rectangle;
using RectangleF = System.Drawing.RectangleF;
using WicRenderTarget = SharpDX.Direct2D1.WicRenderTarget;

namespace Obremex.LuckyDraw
{
    public class NewResultScene : ScrollScene
    { 
        public NewResultScene()
        {
            ShowResults = new List<LuckyResult>();
            // With isDescOrder set, count_size and draw both visit the merged list from its last
            // entry to its first. With it cleared, they go from first to last.
            isDescOrder = true;
        }

        public List<LuckyResult> ShowResults { get; set; }

        /// <summary>
        /// Set by count_size to the summed content height plus gap_height. It does not include the
        /// extra 10 pixels added to the returned size.
        /// </summary>
        public int result_real_height = 0;
        /// <summary>
        /// Extra space added once at the bottom of the measured height.
        /// </summary>
        public int gap_height=50;
        public bool isDescOrder;
        /// <summary>
        /// Supplies the layout rectangle, fonts and spacings. It must be assigned before count_size
        /// or draw, which use it without a null check.
        /// </summary>
        public BaseLib.LuckyResultArea resultArea;

        /// <summary>
        /// Builds one LuckyResult per distinct prize caption, in first-seen order. Later entries
        /// with a caption already seen are skipped. Winners are not copied from ShowResults but
        /// fetched again with Goal.query for that caption, so two results sharing a caption give
        /// one entry holding the queried winners. An empty ShowResults gives an empty list.
        /// </summary>
        public List<LuckyResult> mergeResult()
        {
            List<LuckyResult> mergeResult = new List<LuckyResult>();
            Hashtable h = new Hashtable();
            foreach (LuckyResult result in ShowResults)
            {
                string title = result.LuckyItem.Title.Caption;

                if (!h.Contains(title))
                {
                    LuckyResult mr = new LuckyResult();
                    mr.LuckyItem = result.LuckyItem;
                    mr.LuckyMans = Goal.query(title, Model.Goal.get_list_status(11), -1);
                    mergeResult.Add(mr);
                    h.Add(title, mr);
                }
            }
            return mergeResult;
        }

        /// <summary>
        /// Treats a zero per-row count as "use the item's ColumnCount". Any other value, including
        /// a negative one, is returned unchanged.
        /// </summary>
        public int getColCount(int colCount, LuckyItem li)
        {
            if (colCount == 0)
                return li.ColumnCount;
            return colCount;
        }

        /// <summary>
        /// Returns the width of the occupied rectangle and the height summed over all merged
        /// results. A fixed 100x100 size is returned when the rectangle has no width or height, or
        /// when there are no merged results.
        /// </summary>
        public override Size2F count_size(Factory factory_dw, object param1 = null, object param2 = null)
        {
            Size2F placeholder = new Size2F(100, 100);
            Rectangle rect = resultArea.Layout.RectOccupy;

            if (rect.Width <= 0)
                return placeholder;
            if (rect.Height <= 0)
                return placeholder;

            LuckyFont ln = resultArea.NameFont;
            LuckyFont lc = resultArea.CaptionFont;

            List<LuckyResult> ls = mergeResult();
            if (ls.Count == 0)
                return placeholder;

            // The height of a sample string in the name font serves as the height of every text
            // row.
            SizeF size = Global.Controller.MeasureString(ln, "测试");
            int height = 0;

            // Visits results in the same order as draw, as chosen by isDescOrder.
            for (int i = ls.Count - 1; i >= 0; i--)
            {
                int perRowCount = 0;
                LuckyResult rs = isDescOrder ? ls[i] : ls[ls.Count - 1 - i];
                if (resultArea.IsShowCaption)
                {
                    SizeF cs = Global.Controller.MeasureString(lc, rs.LuckyItem.Title.Caption);
                    // A caption costs spacing above and below plus its measured height, matching
                    // the two hpos increments in draw.
                    height += 2 * resultArea.SpaceCaptionName + (int)cs.Height;
                }

                LuckyItem li = rs.LuckyItem;

                if (perRowCount == 0)
                {
                    // Names per row is the smaller of PerGroupCount and ColumnCount. For example,
                    // PerGroupCount 8 with ColumnCount 5 gives 5.
                    if (li.PerGroupCount > li.ColumnCount)
                        perRowCount = li.ColumnCount;
                    else
                        perRowCount = li.PerGroupCount;
                }

                // The RightSide layout stacks one name per row.
                if (param2 != null && param2.ToString() == "RightSide")
                {
                    perRowCount = 1;
                }

                int rowHeight = (int)size.Height;
                int pictureHeight = resultArea.PictureHeight;

                string type = li.Type;
                if (type == "Picture")
                {
                    if (pictureHeight > 0)
                        rowHeight = pictureHeight;
                }

                int count = getColCount(perRowCount, li);
                int rowCount = 0;
                if (count > 0)
                {
                    // Ceiling division: 7 winners at 3 per row gives 7/3 = 2, plus 1 for the
                    // remainder, so 3 rows.
                    rowCount = rs.LuckyMans.Count / count + (rs.LuckyMans.Count % count != 0 ? 1 : 0);
                }
                

                // A result with no winners, or with a column count of zero, still reserves one
                // row.
                if (rowCount == 0)
                    rowCount = 1;


                for (int j = 0; j < rowCount; j++)
                {
                    // Text rows always use the sample text height. Other types use PictureHeight
                    // when it is positive, otherwise the text height.
                    if (type == "Text")
                    {
                        height += (int)size.Height + resultArea.SpaceName;
                    }
                    else
                    {
                        height += rowHeight + resultArea.SpaceName;
                    }
                }
                height += resultArea.SpaceCaptionName;
            }
            // gap_height is included in result_real_height. The extra 10 pixels only enlarge the
            // returned size.
            height += gap_height;
            result_real_height = height;

            height += 10;
            return new Size2F(rect.Width, height);
        }

        /// <summary>
        /// Draws the part of cache_img chosen by count_scroll into rectShow. While scrolling runs,
        /// cur_pos grows by 1 plus the schema scroll speed on each call. Once stopped, the position
        /// stays put and a tip is drawn over the view when the schema allows it.
        /// </summary>
        public override void scroll(SharpDX.Direct2D1.RenderTarget rt, Rectangle rectShow, object param1 = null, object param2 = null)
        {
            SizeF size = new SizeF(cache_img.PixelSize.Width, cache_img.PixelSize.Height);
            SharpDX.Mathematics.Interop.RawRectangleF dest, src;
            dest = new SharpDX.Mathematics.Interop.RawRectangleF();
            src = new SharpDX.Mathematics.Interop.RawRectangleF();
            count_scroll(ScrollType.Up, size, rectShow, ref dest, ref src);
            rt.DrawBitmap(this.cache_img, src, 1f, BitmapInterpolationMode.Linear, dest);
            if (!base.StopScroll)
            {
                this.cur_pos += 1 + Global.CurSchema.ResultScrollSpeed;
                return;
            }
            string strContent = " ** 点此开始滚动 ** ";
            // param1 is expected to be the BaseController that draws the tip; when it is null, the
            // tip is skipped.
            BaseController con = (BaseController)param1;
            if (con == null || !Global.CurSchema.IsShowScrollTip)
                return;
            con.DrawText(strContent, Global.schemaManager.lfTip, rectShow);
        }

        

        /// <summary>
        /// Paints every merged result from top to bottom into a rectangle at the origin sized like
        /// the occupied area, using hpos as a running vertical cursor. If the area is empty, or any
        /// text format or brush cannot be obtained, nothing is drawn.
        /// </summary>
        public override void draw(WicRenderTarget rt, Factory factory_dw, object param1 = null,object param2=null)
        {
            Rectangle rect = new Rectangle(0, 0, resultArea.Layout.RectOccupy.Width, resultArea.Layout.RectOccupy.Height);
            if (rect.Width <= 0)
                return;
            if (rect.Height <= 0)
                return;

            LuckyFont ln = resultArea.NameFont;
            LuckyFont lc = resultArea.CaptionFont;

            TextFormat tln = Global.Controller.GetResourceValue<TextFormat>(ln, factory_dw);
            if (tln == null)
                return;

            SolidColorBrush bn = Global.Controller.GetResourceValue<SolidColorBrush>(ln.Color, rt);
            if (bn == null)
                return;

            TextFormat tlc = Global.Controller.GetResourceValue<TextFormat>(lc, factory_dw);
            if (tlc == null)
                return;

            SolidColorBrush bc = Global.Controller.GetResourceValue<SolidColorBrush>(lc.Color, rt);
            if (bc == null)
                return;

            SolidColorBrush shadow = Global.Controller.GetResourceValue<SolidColorBrush>(BaseController.HalfTransparent, rt);
            if (shadow == null)
                return;

            float wpos, hpos;
            wpos = hpos = 0;

            List<LuckyResult> ls = mergeResult();
            for (int i = ls.Count - 1; i >= 0; i--)
            {
                int perRowCount = 0;
                LuckyResult rs = isDescOrder ? ls[i] : ls[ls.Count - 1 - i];
                if (resultArea.IsShowCaption)
                {
                    SizeF cs = Global.Controller.MeasureString(lc, rs.LuckyItem.Title.Caption);
                    wpos = (int)(rect.Width / 2 - cs.Width / 2);
                    hpos += resultArea.SpaceCaptionName;
                    rt.DrawText(rs.LuckyItem.Title.Caption, tlc, new RectangleF(wpos + rect.Left, hpos + rect.Top, rect.Width, rect.Height).toRawRect(), bc);
                    hpos += resultArea.SpaceCaptionName + (int)cs.Height;
                }

                LuckyItem li = rs.LuckyItem;

                if (perRowCount == 0)
                {
                    if (li.PerGroupCount > li.ColumnCount)
                        perRowCount = li.ColumnCount;
                    else
                        perRowCount = li.PerGroupCount;
                }

                if (param2 != null&&param2.ToString()== "RightSide")
                {
                    perRowCount = 1;
                }

                // The area width is split evenly across the columns, so 600 pixels over 3 columns
                // gives 200.
                int pw = (int)((rect.Width) * 1.0 / getColCount(perRowCount, li));
                int count = getColCount(perRowCount, li);
                // As in count_size, a zero column count draws one row.
                int row_count = count > 0 ? rs.LuckyMans.Count / count + (rs.LuckyMans.Count % count != 0 ? 1 : 0) : 0;

                if (row_count == 0)
                    row_count = 1;
                // A zero per-row count takes the column count the rows were counted with.
                if (perRowCount == 0)
                    perRowCount = count > 0 ? count : 1;

                int sn = resultArea.SpaceName;

                int wp = 0;


                int i_man = 0;
                string type = li.Type;
                float pw_max = 0;

                bool show_text = li.IsShowText4Picture;
                float picture_ratio_width = 0, picture_ratio_height = 0;
                // pw_max is the widest name box for this result, so every name box has the same
                // width and is centred in its column.
                pw_max = li.countMaxWidth(row_count, perRowCount, rect.Left, pw, wp, rect.Top, sn, rs.LuckyMans, ln);

                // Column width is recomputed with integer division from the final perRowCount. wp
                // is 0, so columns sit edge to edge.
                pw = rect.Width / perRowCount - wp;
                Color shadow_color = BaseController.HalfTransparent;
                // With alpha shown, the backdrop opacity is 255 minus the schema's ShowBGAlpha, so
                // 55 gives 200. If that brush cannot be obtained, the default half-transparent
                // brush is kept.
                if (resultArea.IsShowAlpha)
                {
                    shadow_color = System.Drawing.Color.FromArgb(255 - Global.CurSchema.ShowBGAlpha,
                        BaseController.HalfTransparent.R,
                        BaseController.HalfTransparent.G,
                        BaseController.HalfTransparent.B);
                    shadow = Global.Controller.GetResourceValue<SolidColorBrush>(shadow_color, rt) ?? shadow;
                }
                for (int i_row = 0; i_row < row_count; i_row++)
                {
                    int row_height = 0;

                    // i_man runs across all rows, so names fill rows left to right and the last
                    // row may be short. The break stops after the final winner.
                    for (int i_col = 0; i_col < perRowCount; i_col++, i_man++)
                    {

                        if (i_man > rs.LuckyMans.Count - 1)
                            break;


                        Model.Goal lm = rs.LuckyMans[i_man];

                        string show_name = lm.ShowName;

                        show_name = LuckyNameShow.HideString(show_name);

                        if (li.IsShowIndex)
                        {
                            show_name = $"{li.ShowIndexPrefix}{lm.Index}{li.ShowIndexSuffix} {show_name}";
                        }
                        SizeF size = Global.Controller.MeasureString(ln, show_name);
                        switch (type)
                        {
                            case "Text":
                                // Centres the pw_max box in its column. With pw 200 and pw_max
                                // 120, column 1 starts at 1*200 + 100 - 60 = 240.
                                wpos = i_col * (pw + wp) + pw / 2 - (int)(pw_max / 2f);
                                RectangleF r = new RectangleF(wpos + rect.Left, hpos + rect.Top, pw_max, size.Height);

                                // The backdrop is drawn only behind non-empty names.
                                if (!string.IsNullOrEmpty(show_name) && resultArea.IsShowAlpha)
                                    rt.FillRectangle(r.toRawRect(), shadow);

                                // Only the X of this position is used; the text top stays at the
                                // row cursor.
                                PointF pf = ln.getPosition(r, new SizeF(size.Width, size.Height));

                                rt.DrawText(show_name, tln, new RectangleF(pf.X, hpos + rect.Top, rect.Width, rect.Height).toRawRect(), bn);
                                row_height = (int)size.Height;
                                break;
                            case "Picture":
                                // Picture cells load an image per name. If no bitmap loads, the
                                // image is skipped, but the name can still be drawn.
                                string image = NameManager.GetNameImageFilepath(rs.LuckyMans[i_man].ShowName);
                                Bitmap bitmap = Global.Controller.GetResourceValue<Bitmap>(image, rt);

                                float wpos_local, hpos_local;
                                wpos_local = hpos_local = 0;
                                if (bitmap != null)
                                {
                                    // The picture size is computed once, from the first bitmap
                                    // that loads, and reused for every later picture of this
                                    // result.
                                    if ((picture_ratio_height == 0) || (picture_ratio_width == 0))
                                    {
                                        li.countPicture(pw, resultArea.PictureHeight, bitmap.PixelSize.Width, bitmap.PixelSize.Height, out picture_ratio_width, out picture_ratio_height);
                                    }
                                    // The image is centred in its column like text and placed half
                                    // of SpaceName below the row top.
                                    wpos_local = i_col * (pw + wp) + pw / 2 - picture_ratio_width / 2f;
                                    hpos_local = hpos + resultArea.SpaceName / 2;
                                    RectangleF rimage = new RectangleF(wpos_local, hpos_local, picture_ratio_width, picture_ratio_height);
                                    rt.DrawBitmap(bitmap, rimage.toRawRect(), 1f, BitmapInterpolationMode.Linear);
                                }

                                if (show_text)
                                {
                                    int th= (int)size.Height;
                                    // When no bitmap loaded, hpos_local and wpos_local are 0. The
                                    // name is then placed from the row top, the picture size and
                                    // the column start instead.
                                    float top_name = hpos_local > 0 ? hpos_local + picture_ratio_height - th + th / 10 : hpos + picture_ratio_height - (int)size.Height / 2 - th / 2;
                                    float left_name = wpos_local > 0 ? wpos_local : rect.Left + i_col * (pw + wp);

                                    RectangleF r_name = new RectangleF(left_name, top_name, picture_ratio_width, th);
                                    if (resultArea.IsShowAlpha)
                                        rt.FillRectangle(r_name.toRawRect(), shadow);

                                    PointF pfi = ln.getPosition(r_name, new SizeF(size.Width, size.Height));

                                    rt.DrawText(show_name, tln, new RectangleF(pfi.X, pfi.Y, picture_ratio_width, picture_ratio_height).toRawRect(), bn);
                                }

                                // The first picture cell of a row sets the row height:
                                // PictureHeight when positive, otherwise the text height, as in
                                // count_size.
                                if (row_height == 0)
                                    row_height = resultArea.PictureHeight > 0 ? resultArea.PictureHeight : (int)size.Height;
                                break;
                        }


                    }
                    // Each row advances the cursor by its height plus SpaceName.
                    hpos += row_height + resultArea.SpaceName;

                }
                // Adds a trailing gap after each result, as count_size does.
                hpos += resultArea.SpaceCaptionName;
            }
        }
    }
}
