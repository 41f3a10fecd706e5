using System;
using System.Collections;
using System.Collections.Generic;
using BaseLib;
using System.Drawing.Text;
using System.Drawing;
using System.Windows.Forms;
using Obremex.LuckyDraw.Model;
using Obremex.CommonLib.App;
using Obremex.CommonLib.Util;
using System.Xml;
using Obremex.CommonLib.IO;
using Obremex.LuckyDraw.Const;

namespace Obremex.LuckyDraw
{
    /// <summary>
    /// One prize of the draw: its layout settings, the scrolling display, the preparation and
    /// commit of winners, and XML persistence. Every BLL lookup here is keyed by Title.Caption,
    /// exposed as Number.
    /// </summary>
    public class LuckyItem:DragObject
    {
        public enum XuanNianType
        {
            None,
            Yes
        }
        public enum XuanNianShowOrder
        { 
            ASC,
            DESC
        }
        public bool IsTemp = false;
        public XuanNianType XNType;
        public XuanNianShowOrder XNShowOrder;
        public int _CurLuckyCount;
        private string ShowTitle = "";
        public LuckyTitle Title { get; set; } 
        public string PrizeName { get; set; }
        public int LuckyCount { get; set; }
        public LuckyImage Image{ get; set; }
        public bool IsShowIndex { get; set; }
        public string ShowIndexPrefix { get; set; }
        public string ShowIndexSuffix { get; set; }
        public int GroupCount { get; set; }
        public LIShowType LIShowType { get; set; }
        public bool IsGoalByOrderInWhiteNames { get; set; }
        public bool IsScrollOnlyInWhiteNames { get; set; }
        public List<LuckyQuota> Quotas { get; set; }
        /// <summary>
        /// Sums Count over all quotas. Returns 0 when Quotas is null or empty.
        /// </summary>
        public int GetQuotaCount()
        {
            int count = 0;
            if (Quotas == null)
                return count;
            foreach (LuckyQuota q in Quotas)
                count += q.Count;
            return count;
        }
        /// <summary>
        /// Returns the first quota whose GroupName matches exactly, or null when there is none or
        /// Quotas is null.
        /// </summary>
        public LuckyQuota GetQuota(string groupName)
        {
            if (Quotas == null)
                return null;
            foreach (LuckyQuota q in Quotas)
                if (q.GroupName == groupName)
                    return q;
            return null;
        }

        /// <summary>
        /// True only in the "Enterprise" serial with at least one quota above zero. In every other
        /// serial, configured quotas are ignored by the quota branches of the pre_generate methods.
        /// </summary>
        public bool QuotaIsUsed
        {
            get
            {
                if (Quotas == null)
                    return false;
                if (Quotas.Count==0)
                    return false;
                if (Obremex.CommonLib.App.Global.Serial != "Enterprise")
                    return false;
                foreach (LuckyQuota q in Quotas)
                    if (q.Count>0)
                        return true;
                return false;
            }
        }
        /// <summary>
        /// Returns 0 both when the group has no quota and when its quota is zero.
        /// </summary>
        public int GetQuotaCount(string groupName)
        {
            LuckyQuota quota=GetQuota(groupName);
            if (quota == null)
                return 0;
            return quota.Count;
        }
        /// <summary>
        /// Re-queried on every read. generateNames and the pre_generate methods read it once into a
        /// local so that all goals of one batch share the same id.
        /// </summary>
        public int BatchId
        {
            get
            {
                return BLL.Goal.get_last_batch(Number);
            }
        }
        public List<Goal> Luckys { get; set; }
        public bool IsUseCustomNameFont { get; set; }
        public LuckyFont NameFont { get; set; }
        /// <summary>
        /// Over once the last stored index reaches LuckyCount. For example, LuckyCount 10 with last
        /// index 10 is over, and with last index 9 it is not.
        /// </summary>
        public bool IsOver
        {
            get
            {
                return LuckyCount <= BLL.Goal.get_last_index(Number);
            }
        }
        /// <summary>
        /// Clears only in-memory run state. Goals already in the store are untouched. cur_xn_index
        /// returns to 1 because it is a 1-based character position (ShowScroll uses
        /// Substring(cur_xn_index - 1)).
        /// </summary>
        public void Reset()
        {
            _CurLuckyCount = 0;
            this.Status = LuckyRunStatus.None;
            this.IsGenerateResult = false;
            this.IsAppendMode = false;
            this.cur_xn_index = 1;
            Luckys.Clear();
        }
        public LuckyRunStatus Status
        {
            get;
            set;
        }
        public bool IsGenerateResult { get; set; }
        public int StopStepCount { get; set; }
        public string Number
        {
            get
            {
                return Title.Caption;
            }
        }
        private int default_ColumnCount = 1;
        public int XuanNianCount = 1;
        public int cur_xn_index = 1;

        /// <summary>
        /// These defaults match the LoadFromXml fallbacks (one column, RowSpace 5). Quotas and Type
        /// stay null until set or loaded.
        /// </summary>
        public LuckyItem()
        {
            this.Image = new LuckyImage();
            this.ColumnCount = default_ColumnCount;
            this.RowSpace = 5;
            this.IsAllowRepeatGoal = false;
            this.IsHiddenInStartPage = true;
            this.Luckys = new List<Goal>();
            this.Title = new LuckyTitle();
            this.Status = LuckyRunStatus.None;
        }
        public void CountLayout(int scrWidth, int scrHeight)
        {           
            this.CountTitleLayout(scrWidth, scrHeight);
        }
        /// <summary>
        /// Builds ShowTitle and positions Title.Layout.RectAuto. DrawTitle draws whatever ShowTitle
        /// holds, so this must run first or an empty title is drawn.
        /// </summary>
        public void CountTitleLayout(int scrWidth, int scrHeight)
        {
            if (!Global.CurSchema.LuckyItemTitle.Layout.IsShow)
                return;
            int origin_bottom = Math.Max(Global.CurSchema.SubTitle.Layout.RectOccupy.Bottom, Global.CurSchema.Title.Layout.RectOccupy.Bottom);
            string show_range_index = "";
            // The "done/total" range text exists only for grouped items. For example, DidCount 4
            // and LuckyCount 10 give "4/10".
            if (GroupCount > 1)
                show_range_index = string.Format("{0}/{1}", this.DidCount, this.LuckyCount);
            bool totalCountIsShow = Global.CurSchema.LuckyItemTitle.IsShowTotalCount;
            string unit = "名";
            if (!string.IsNullOrEmpty(Global.CurSchema.LuckyItemUnit))
                unit = Global.CurSchema.LuckyItemUnit;
            string show_name_count = LuckyCount.ToString() + unit;
            // With the total count hidden, the count text is empty, so it drops out of both the
            // measured width and the title string.
            if (!totalCountIsShow)
                show_name_count = "";
            string show_name = Title.Caption;
            // The group number is DidCount / PerGroupCount + 1. With LuckyCount 10 and GroupCount
            // 3, PerGroupCount is 4, so DidCount 4 shows group 2. Math.Max keeps the divisor at 1
            // when PerGroupCount is 0.
            if (Global.CurSchema.LuckyItemTitle.IsShowGroupName&&GroupCount>1)
            {
                show_name += string.Format(" 第{0}组", DidCount / Math.Max(1, PerGroupCount) + 1);
            }
            SizeF show_name_size = Global.Controller.MeasureString(Global.CurSchema.ScrollArea.Font, show_name);
            SizeF show_number_size = Global.Controller.MeasureString(Global.CurSchema.ScrollArea.Font, Title.Caption);
            SizeF show_name_count_size = Global.Controller.MeasureString(Global.CurSchema.ScrollArea.Font, show_name_count);
            SizeF show_range_size = Global.Controller.MeasureString(Global.CurSchema.ScrollArea.Font, show_range_index);
            int space = 10;
            // The centering width counts the group name, the caption and the count text plus two
            // 10px gaps. PrizeName and the range text are left out here but are included in the
            // measured rectangle size below.
            float total_width = show_name_size.Width + space + show_number_size.Width + space + show_name_count_size.Width;
            float total_height = Math.Max(Math.Max(show_name_size.Height, show_number_size.Height), Math.Max(show_name_count_size.Height, show_range_size.Height));
            ShowTitle = "";
            ShowTitle += show_name;
            ShowTitle += PrizeName;
            ShowTitle += show_name_count;
            if (Global.CurSchema.LuckyItemTitle.IsShowRangeIndex)
            {
                ShowTitle += show_range_index;
            }

            Size size = Global.Controller.MeasureString(Global.CurSchema.ScrollArea.Font, ShowTitle);
            // Centers total_width on the screen. For example, scrWidth 1920 and total_width 600
            // give new_left 660, before XOffset is added.
            int new_left = (int)(scrWidth / 2 - total_width / 2) ;
            // The top edge comes from the schema title layout's RectAuto bottom. The schema Y
            // offset is added on top of it.
            int new_top = Global.CurSchema.LuckyItemTitle.Layout.RectAuto.Bottom;
            Title.Layout.RectAuto = new Rectangle(
                               new_left
                               + Global.CurSchema.LuckyItemTitle.Layout.XOffset,
                               new_top
                               + Global.CurSchema.LuckyItemTitle.Layout.YOffset,
                               size.Width,
                               size.Height);
        }
        
        private void DrawTitle(float width, float height)
        {
            ///在设计模式时显示标题的框
            if (Global.uiManager.IsDesignMode)
            {
                Global.Controller.DrawRectangle(ColorDefine.Rectangle,Title.Layout.RectOccupy, false);
                if (Title.Layout.IsDraging)
                    Title.Layout.DrawDragLines(Global.Controller);
            }
            Global.Controller.DrawText(ShowTitle,
                Global.CurSchema.ScrollArea.Font,
                Title.Layout.RectOwn);
        }
        private void ShowLuckyItemPicture(float width, float height)
        {
            if (string.IsNullOrEmpty(Image.Name))
                return;
            Global.Controller.DrawLuckyItemImage(this,
                Global.CurSchema.PrizeImage.Layout.RectOwn);
        }
        
        /// <summary>
        /// Ceiling division of LuckyCount over GroupCount. For example, 10 over 3 gives 4.
        /// GroupCount must be at least 1 when this is read, because integer division by 0 throws.
        /// </summary>
        public int PerGroupCount
        {
            get
            {
                if (GroupCount == 1)
                    return LuckyCount;
                else
                {
                    int count = LuckyCount / GroupCount;
                    if (LuckyCount % GroupCount != 0)
                        count++;
                    return count;
                }
            }
        }
        /// <summary>
        /// Once the item is over, this is the size of the last group. For example, LuckyCount 10
        /// and GroupCount 3 give 10 - 2 * 4 = 2.
        /// </summary>
        public int PrevLuckyCount
        {
            get
            {
                if (GroupCount == 1)
                    return LuckyCount;
                else
                {
                    if (IsOver)
                        return LuckyCount - (GroupCount - 1) * PerGroupCount;
                    else
                        return PerGroupCount;
                }
            }
        }
        /// <summary>
        /// Size of the current batch, taken from Groups. cur_batch_index is 1-based, 0 is read as
        /// the first group, and an index past the end returns the last group. Groups must be filled
        /// by Init before a grouped item reads this.
        /// </summary>
        public int CurLuckyCount
        {
            get
            {
                if (GroupCount == 1)
                    return LuckyCount;
                else
                {
                    if (cur_batch_index > Groups.Count)
                        return Groups[Groups.Count-1];
                    else
                    {
                        if (Groups.Count == 0)
                            return 0;
                        if(cur_batch_index==0)
                            return Groups[0];
                        return Groups[cur_batch_index-1];
                   }
                }
            }
        }
        public List<int> Groups = new List<int>();
        public int cur_batch_index = 0;
        public bool IsNeedUpdate = false;
        /// <summary>
        /// Splits LuckyCount into batches of PerGroupCount, with the remainder last. For example,
        /// 10 over 3 gives [4, 4, 2]. With GroupCount 1 the single entry is Min(1, LuckyCount), but
        /// CurLuckyCount never reads Groups in that case. GroupCount 0 reaches the division and
        /// throws.
        /// </summary>
        public bool Init()
        {
            this.Status = LuckyRunStatus.Plan;
            this.Groups.Clear();
            cur_batch_index = 0;
            // Fewer prizes than groups gives a single batch holding all of LuckyCount. For
            // example, LuckyCount 2 with GroupCount 5 gives [2].
            if (GroupCount == 1 || LuckyCount < GroupCount)
            {
                this.Groups.Add(Math.Min(GroupCount, LuckyCount));
            }
            else
            {
                int preCount = LuckyCount / GroupCount;
                if ((LuckyCount % GroupCount) > 0)
                    preCount += 1;
                int cur = LuckyCount;
                while (cur > 0)
                {
                    this.Groups.Add(Math.Min(preCount, cur));
                    cur -= preCount;
                }
            }
            return true;
        }
        
        /// <summary>
        /// Advances the 1-based batch index. With 3 groups the index runs 0, 1, 2, 3, 4, and the
        /// next call pulls it back to 3. CurLuckyCount maps 4 to the last group.
        /// </summary>
        public void CountBatchIndex()
        {
            if (cur_batch_index > Groups.Count)
            {
                cur_batch_index = Groups.Count;
                return;
            }
            cur_batch_index++;
        }
        public int CurGroupIndex
        {
            get { 
                return cur_batch_index;
            }
        }
        /// <summary>
        /// When there are fewer names than columns, the width is split by the name count, so the
        /// names spread across the whole area. For example, width 1000, 2 names, 4 columns and
        /// RowSpace 5 give colWidth 495. rowCount is a ceiling, so 5 names in 2 columns give 3
        /// rows. Widths and heights are truncated to whole pixels. ColumnCount must not be 0.
        /// </summary>
        public void countParam(int show_count,float width,float height,out int rowCount,out float colWidth,out float rowHeight)
        {  
            if (ColumnCount > show_count)
                colWidth = (int)(width / show_count - RowSpace);
            else
                colWidth = (int)(width / ColumnCount - RowSpace);
            rowCount = show_count / ColumnCount + (show_count % ColumnCount != 0 ? 1 : 0);
            rowHeight = (int)(height / rowCount - RowSpace);
        }
        /// <summary>
        /// Fits an image into a cell while keeping its aspect ratio. The name offsets are
        /// subtracted from the cell first when text is shown on the picture. An image smaller than
        /// the cell in both directions keeps its own size. For example, a 200x300 cell with a
        /// 400x200 image gives 200x100. Negative results are clamped to 0.
        /// </summary>
        public void countPicture(float width, float height, 
            float img_width, float img_height,out float show_width,out float show_height)
        {            
            int nameOffsetY = IsShowText4Picture ? NameOffsetY : 0;
            int nameOffsetX = IsShowText4Picture ? NameOffsetX : 0;
            height -= nameOffsetY;
            width -= nameOffsetX;
            if (width > img_width && height > img_height)
            {
                show_width = img_width;
                show_height = img_height;
            }
            else if (width < img_width && height > img_height)
            {
                show_width = width;
                show_height = (int)(((double)width / img_width) * img_height);
            }
            else if (width < img_width && height > img_height)
            {
                show_height = height;
                show_width = (int)(((double)height / img_height) * img_width);
            }
            else if ((1.0 * width / img_width) < (1.0 * height / img_height))
            {
                show_width = width;
                show_height = (int)(((double)width / img_width) * img_height);
            }
            else
            {
                show_height = height;
                show_width = (int)(((double)height / img_height) * img_width);
            }
            if (show_height < 0)
                show_height = 0;
            if (show_width < 0)
                show_width = 0;
        }
        /// <summary>
        /// Returns the widest label as measured with font lf. The label includes the prefix, number
        /// and suffix when IsShowIndex is set. Cells past the end of show_names are skipped without
        /// advancing cur_index.
        /// </summary>
        public float countMaxWidth(int row_count,int colCount,
            float show_left,float colWidth,float rowSpace,
            float show_top,float rowHeight,
            List<Goal> show_names,LuckyFont lf)
        {
            float maxWidth=0;
            int cur_index = 0;
             for (int r = 0; r < row_count; r++)
             {
                 for (int c = 0; c < colCount; c++)
                 {
                     if (cur_index > show_names.Count - 1)
                         continue;
                     string showName = show_names[cur_index].ShowName;
                     if (IsShowIndex)
                     {
                         int offsetIndex = 0;
                         // In Over and Stop, the number in the label is shifted down by the list
                         // count. For example, 3 names give -2, -1 and 0 instead of 1, 2 and 3.
                         if (Status == LuckyRunStatus.Over||Status==LuckyRunStatus.Stop)
                             offsetIndex -= show_names.Count;
                         showName = string.Format("{0}{1}{2} {3}", ShowIndexPrefix, offsetIndex + cur_index + 1, ShowIndexSuffix, showName);
                     }
                     SizeF show_size = Global.Controller.MeasureString(lf, showName);
                     maxWidth = Math.Max(show_size.Width, maxWidth);
                     cur_index++;
                 }
             }
            return maxWidth;
        }
        /// <summary>
        /// ShowGoals is replaced by generateNames and read by the drawing code. Writers and copying
        /// readers go through lockShowGoals.
        /// </summary>
        private List<Goal> ShowGoals = new List<Goal>();
        private object lockShowGoals = new object();
        /// <summary>
        /// Returns a snapshot copied under the lock, so callers may iterate it while generateNames
        /// replaces the shared list.
        /// </summary>
        public List<Goal> GetShowNames()
        {
            List<Goal> show_names = new List<Goal>();
            lock (lockShowGoals)
            {
                show_names.AddRange(ShowGoals);
            }
            return show_names;
        }
        /// <summary>
        /// Draws the current ShowGoals as a grid in the schema scroll area. The layout is either
        /// "Text" or "Picture", chosen by Type. Any other Type, including null, draws only the
        /// optional text backgrounds.
        /// </summary>
        public void ShowScroll()
        {
            float colWidth = 0, rowHeight = 0;
            int colCount = this.ColumnCount;
            string scrollType = Type;
            float rowSpace = RowSpace;
            bool showTextInPic = this.IsShowText4Picture;
            float scale_width = 0, scale_height = 0;
            int rowCount = 0;
            int total_count = ShowGoals.Count;
            rowCount = total_count / colCount + (total_count % colCount !=0 ? 1 : 0);
            float width = Global.CurSchema.ScrollArea.Layout.RectOccupy.Width;
            float height = Global.CurSchema.ScrollArea.Layout.RectOccupy.Height;
            float origin_left = Global.CurSchema.ScrollArea.Layout.RectOccupy.Left;
            float origin_top = Global.CurSchema.ScrollArea.Layout.RectOccupy.Top;
            // countParam recomputes rowCount from the same count. Its colWidth and rowHeight size
            // every cell below.
            countParam(ShowGoals.Count, width, height, out rowCount, out colWidth, out rowHeight);
            if (colCount == 0)
                colCount = LuckyCount;
            List<Goal> show_names = new List<Goal>();
            lock (lockShowGoals)
            {
                show_names.AddRange(ShowGoals);
            }
            // The item's own NameFont is used only when IsUseCustomNameFont is set. Otherwise the
            // scroll area font applies.
            LuckyFont customLuckyFont = IsUseCustomNameFont ? NameFont : Global.CurSchema.ScrollArea.Font;

            float nameMaxWidth = countMaxWidth(rowCount, colCount, origin_left, colWidth, rowSpace, origin_top, rowHeight, show_names, customLuckyFont);
            Color backColor = BaseController.HalfTransparent;
            if (scrollType == "Text")
            {
                // The alpha is 255 minus ShowBGAlpha, so a larger setting gives a more transparent
                // background. ShowBGAlpha must stay within 0..255, because Color.FromArgb throws
                // ArgumentException outside that range.
                if(Global.CurSchema.IsShowBGAlpha)
                    backColor = System.Drawing.Color.FromArgb(255-Global.CurSchema.ShowBGAlpha, BaseController.HalfTransparent.R, BaseController.HalfTransparent.G, BaseController.HalfTransparent.B);
            }
            int cur_index = 0;
            for (int r = 0; r < rowCount; r++)
            {
                for (int c = 0; c < colCount; c++)
                {
                    float left = origin_left + c * (colWidth + rowSpace);
                    float top = origin_top + r * (rowHeight + rowSpace);
                    // Trailing cells of the last row stay empty once the names run out.
                    if (cur_index > show_names.Count - 1)
                        continue;
                    Goal show_goal = show_names[cur_index];
                    string showName = show_goal.ShowName;
                    
                    // The unmasked name is kept for the picture lookup. Only the displayed text
                    // goes through LuckyNameShow.HideString.
                    string fullName = showName;
                  showName= LuckyNameShow.HideString(showName);
                    if (IsShowIndex)
                    {
                        showName = string.Format("{0}{1}{2} {3}", ShowIndexPrefix, show_goal.Index, ShowIndexSuffix, showName);
                    }
                    RectangleF show_rect = new RectangleF(left, top, colWidth, rowHeight);
                    if (scrollType == "Text" && Global.CurSchema.IsShowBGAlpha&&!string.IsNullOrEmpty(showName))
                       Global.Controller.FillRectangle(backColor, show_rect);

                    SizeF show_size = Global.Controller.MeasureString(customLuckyFont, showName);
                    switch (scrollType)
                    {
                        case "Text":
                            left = origin_left + c * (colWidth + rowSpace) + colWidth / 2 - (int)(nameMaxWidth / 2.0);
                            top = origin_top + r * (rowHeight + rowSpace) + rowHeight / 2 - (int)(show_size.Height / 2.0);
                            // Reveals a name one character at a time. The characters before
                            // cur_xn_index come from the stored name at the same position, the
                            // character at cur_xn_index comes from the current name, and the rest
                            // are shown as '*'. For example, a 3-character name with cur_xn_index
                            // 2 shows 1 stored character, 1 current character and one '*'. In
                            // Stop, the whole name is drawn.
                            if (XNType == XuanNianType.Yes)
                            {
                                string first_text = "";
                                string mid_text = "";
                                string end_text = "";
                                if (Status == LuckyRunStatus.Stop)
                                {
                                    end_text = showName;
                                }
                                else
                                {
                                    // oldAll is indexed by cur_index, so it must hold at least as
                                    // many entries as there are shown names whenever it is not
                                    // empty.
                                    List<Goal> oldAll = BLL.Goal.query(Title.Caption, Goal.get_list_status(5), CurLuckyCount);
                                    if (oldAll.Count > 0)
                                    {
                                        string oldName = oldAll[cur_index].ShowName;
                                        oldName = oldName.Substring(0, Math.Min(cur_xn_index - 1, oldName.Length));
                                        first_text = oldName;
                                    }
                                    // Past the end of the name, the middle part stays empty. The
                                    // star loop also adds nothing, because its bound becomes 0 or
                                    // negative.
                                    if (cur_xn_index <= showName.Length)
                                    {
                                        mid_text = showName.Substring(cur_xn_index - 1, 1);
                                    }
                                    string end_text_temp = "";
                                    for (int j = 0; j < showName.Length - cur_xn_index; j++)
                                    {
                                        end_text_temp += "*";
                                    }
                                    end_text = first_text + mid_text + end_text_temp;
                                }
                                Global.Controller.DrawText(end_text,
                                    customLuckyFont,

                                    show_rect);
                            }
                            else
                                Global.Controller.DrawText(showName,
                                    customLuckyFont, show_rect);
                            break;
                        case "Picture":
                            int nameOffsetY = showTextInPic ? NameOffsetY : 0;
                            int nameOffsetX = showTextInPic ? NameOffsetX : 0;
                            string show_img = NameManager.GetNameImageFilepath(fullName);
                            if (!string.IsNullOrEmpty(show_img))
                            {
                                Size img_size = Global.Controller.GetBitmapSize(show_img);
                                // The scale is worked out once, from the first cell that finds an
                                // image, and reused for every later cell. All pictures are
                                // therefore drawn at that first image's scaled size.
                                if (scale_width == 0 || scale_height == 0)
                                    countPicture(colWidth, rowHeight, img_size.Width, img_size.Height, out scale_width, out scale_height);
                                float X = origin_left + c * (colWidth + rowSpace) + colWidth / 2 - scale_width / 2;
                                float Y = origin_top + r * (rowHeight + rowSpace) + rowHeight / 2 - scale_height / 2;
                                RectangleF pic_rect = new RectangleF(0,0,img_size.Width,img_size.Height);
                                Global.Controller.DrawImage(show_img, pic_rect,
                                    new RectangleF(
                                        X,
                                        Y,
                                            scale_width,
                                            scale_height));
                                if (showTextInPic)
                                {
                                    int offsetHeight = (int)show_size.Height;
                                    // The name strip sits on the bottom edge of the scaled
                                    // picture. When Y is not positive, it falls back to the bottom
                                    // of the cell.
                                    float img_top = Y > 0 ? Y + scale_height - offsetHeight : origin_top + r * (rowHeight + rowSpace) + rowHeight - offsetHeight;
                                    img_top = img_top + nameOffsetY;
                                    float img_left = X > 0 ? X : origin_left + c * (colWidth + rowSpace);
                                    img_left = img_left + nameOffsetX;
                                    RectangleF name_rect = new RectangleF(img_left, img_top, scale_width, offsetHeight);
                                    if (Global.CurSchema.IsShowBGAlpha)
                                        Global.Controller.FillRectangle(BaseController.HalfTransparent, name_rect);
                                    left = origin_left + c * (colWidth + rowSpace) + colWidth / 2 - scale_width / 2 + scale_width / 2 - (int)(show_size.Width / 2.0);
                                    float show_top = Y > 0 ? Y + scale_height - offsetHeight + offsetHeight / 10 : scale_height + top - (int)show_size.Height / 2 - offsetHeight / 2;
                                    RectangleF rect = new RectangleF(img_left, show_top + nameOffsetY, scale_width, show_size.Height);
                                    Global.Controller.DrawText(showName, customLuckyFont, rect);
                                }
                            }
                            break;
                    }
                    cur_index++;
                }
            }
        }
        public bool IsAppendMode { get; set; }
        /// <summary>
        /// 进行抽奖算法，计算出抽奖结果
        /// </summary>
        public void generateNames()
        {

            // The number of names to draw. In append mode this is the number of cancelled goals,
            // otherwise the size of the current batch.
            int appendToCount = 0;
            if (this.IsAppendMode)
            {
                appendToCount = this.CancelCount;
            }
            else
            {
               appendToCount = CurLuckyCount;
            }
            // Each call during the slow-down sleeps once and then counts down. Starting from 5,
            // the sleeps are 100, 200, 300 and 400 ms for steps 5 to 2, then 500 ms at step 1,
            // which is 1.5 s in total. A value above 6 makes the Sleep argument negative, and
            // Thread.Sleep throws for negatives other than -1.
            if (StopStepCount > 0)
            {
                if (StopStepCount == 1)
                    System.Threading.Thread.Sleep(500);
                else if (StopStepCount > 1)
                    System.Threading.Thread.Sleep((6 - StopStepCount) * 100);
                StopStepCount -= 1;
            }
            // The result is committed only when Stop is set and the slow-down has run out. While
            // Running or still slowing, the else branch keeps scrolling.
            if (Status == LuckyRunStatus.Stop && StopStepCount == 0)
            {
                if (IsGenerateResult)
                {
                    Global.Instance.gDateTime = DateTime.Now;
                    Global.Instance.gTestFlag = true;
                    LuckyResult result = new LuckyResult();
                    result.LuckyItem = this;
                    // The last index and the batch id are read before any new goal is numbered, so
                    // the new goals continue the numbering and take BatchId + 1.
                    int index = BLL.Goal.get_last_index(this.Number);
                    int dn_index = 1;

                    int cur_batch_id = this.BatchId;
                    // The winners are the stored goals in status list 5 for this caption, limited
                    // to appendToCount. They come from an earlier pre_generate call.
                    var goals= BLL.Goal.query(Title.Caption, Goal.get_list_status(5), appendToCount);
                    lock (this.lockShowGoals)
                    {
                        this.ShowGoals.Clear();//这里是显示用的数据
                        
                        this.ShowGoals.AddRange(goals);
                    }
                    //显示中奖名单
                    int sliderShowLuckyNameWindowHandle = Global.CurSchema.Controller.Handler;
                    // SendMessage blocks until the window procedure has handled the message, so
                    // the window handles WM_LUCKY_RESULT before the music, storage and printing
                    // steps below.
                    WinAPI.SendMessage(sliderShowLuckyNameWindowHandle, MainForm.WM_LUCKY_RESULT, 1, 0);
                    //播放中奖的声音
                    if (!string.IsNullOrEmpty(Global.CurSchema.GoalMusic.Name))
                    {
                        string mp3filepath= String.Format(@"{0}\Schema\Music\Goal\{1}",Application.StartupPath, Global.CurSchema.GoalMusic.Name);
                        Mp3Manager.Instance.AsynPlay(mp3filepath, false);
                    }
                    
                        if (IsAppendMode)
                        {
                            // In append mode, cancelled goals are paired with new ones by
                            // position. This happens only when both lists have the same length.
                            // Otherwise nothing is appended or logged.
                            List<Goal> old = BLL.Goal.query(Title.Caption, Goal.get_list_status(3), -1);
                            if (old.Count == goals.Count)
                            {
                                List<string> output_log = new List<string>();
                                for (int i = 0; i < goals.Count; i++)
                                {
                                    BLL.Goal.append(goals[i], old[i]);
                                    string log = string.Format("{0} 作废: {1} 补抽：{2}", Title.Caption, old[i].ShowName, goals[i].ShowName);
                                    output_log.Add(log);
                                }
                                BLL.Log.batch_add(Model.LogType.Result, output_log);
                            }
                        }
                        else
                        {
                            // New goals are numbered and added to Luckys and to the result only
                            // when exactly appendToCount came back. The result is enqueued below
                            // either way, possibly empty.
                            if (goals.Count == appendToCount)
                            {
                                foreach (Goal goal in goals)
                                {
                                    goal.Index = index + dn_index;
                                    goal.BatchId = cur_batch_id + 1;
                                    goal.Time = DateTime.Now;
                                    goal.Status = GoalStatus.New;
                                    Luckys.Add(goal);
                                    result.AddLuckyName(goal);
                                    dn_index++;
                                }
                            }
                        }
                    
                    // results is shared through TaskManager, so the enqueue is done under its
                    // lock_list.
                    lock (TaskManager.Instance.lock_list)
                        TaskManager.Instance.results.Enqueue(Guid.NewGuid().ToString(), result);
                    // Cleared so that a later call still in Stop with StopStepCount 0 takes the
                    // else branch instead of committing again.
                    IsGenerateResult = false;
                    TaskManager.Instance.Action = TaskAction.SaveResult;
                    // "Everyone" prints each batch as soon as it is committed. "EveryLI" prints
                    // once, when Luckys holds all LuckyCount names, and Luckys exists only in
                    // memory and is emptied by Reset.
                    string printMode = BaseLib.BLL.Setting.get_setting_value("Print.Mode");
                    if (printMode == "Everyone")
                    {
                        PrintEntity pe = new PrintEntity();
                        pe.goals.AddRange(goals);
                        pe.li = this;
                        PrintManager.Instance.caches.Enqueue(DateTime.Now.Ticks.ToString(), pe);
                    }
                    else if (printMode == "EveryLI")
                    {
                        if (this.LuckyCount == this.Luckys.Count)
                        {
                            PrintEntity pe = new PrintEntity();
                            pe.goals.AddRange(this.Luckys);
                            pe.li = this;
                            PrintManager.Instance.caches.Enqueue(DateTime.Now.Ticks.ToString(), pe);
                        }
                    }
                }
                else
                {
                    //如果在结束前没有结果，则可以取历史的那次结果，这是为了停留一会的动作可以滚动
                    if (ShowGoals.Count == 0)
                    {

                        // The list is replaced rather than cleared, so the stop animation has
                        // names to show when no result was generated.
                        lock (lockShowGoals)
                            ShowGoals = BLL.Goal.query_lastest_batch(Title.Caption);
                    }
                }
            }
            else if (Status==LuckyRunStatus.Running||StopStepCount>0)
            {
                //显示滚动
                var  start_time = DateTime.Now;
                // The scrolling names are fresh random picks from the prepared cache on every
                // call. The Goal objects built here are for display only and are not stored.
                var list_show_names = this.query_from_caches_for_scroll(appendToCount);
                int index = BLL.Goal.get_last_index(Number);
                int dn_index = 1;
                var all_old=new List<Goal>();
                if (IsAppendMode)
                {
                    all_old = BLL.Goal.query(Title.Caption, Goal.get_list_status(3), -1);
                }
                var tmp_goals = new List<Goal>();
                
                for (int i = 0; i < list_show_names.Count; i++)
                {
                    Model.LuckyName name = list_show_names[i];
                    Goal goal = new Goal();
                    
                    goal.ShowName = name.ShowName;
                    goal.NameId = name.Id;
                    if (IsAppendMode)
                    {
                        // In append mode, the displayed index reuses the cancelled slot's index,
                        // but only when the counts match. Otherwise Index keeps its default.
                        if (all_old.Count == list_show_names.Count)
                            goal.Index = all_old[i].Index;
                    }
                    else
                        goal.Index = index + dn_index;
                    goal.BatchId = this.BatchId;
                    goal.LuckyItemNumber = Title.Caption;
                    goal.Time = DateTime.Now;
                    goal.Status = GoalStatus.New;
                    goal.IsAllowRepeat = IsAllowRepeatGoal ? 1 : 0;
                    tmp_goals.Add(goal);
                    dn_index++;
                }
                
                lock (lockShowGoals)
                {
                    ShowGoals.Clear();
                    ShowGoals.AddRange(tmp_goals);
                }
                // TimeSpan.Milliseconds is the millisecond component (0 to 999), not the total
                // elapsed time.
                Global.schemaManager.DebugInfo = string.Format("{0}", (DateTime.Now - start_time).Milliseconds.ToString());
            }
        }
        /// <summary>
        /// Upper bound on the names loaded into the scroll cache by pre_generate_show_names.
        /// </summary>
        private int max_cache_count = 10000;
        private List<Model.LuckyName> prepare_show_names = new List<Model.LuckyName>();
        public void clear_pre_show_names()
        {
            prepare_show_names.Clear();
        }
        /// <summary>
        /// Picks count distinct entries by a partial Fisher-Yates pass over a copy of the cache.
        /// Each chosen slot is overwritten by the entry at min_index, so nothing is picked twice.
        /// count must not exceed the cache size, or the index eventually reaches the end of the
        /// list and throws. An empty cache returns an empty list.
        /// </summary>
        public List<Model.LuckyName> query_from_caches_for_scroll(int count)
        {
            if (prepare_show_names.Count == 0)
                return new List<Model.LuckyName>();
            int max_index = prepare_show_names.Count;
            int min_index = 0;
            List<Model.LuckyName> result = new List<Model.LuckyName>();
            Random rad = new Random((int)DateTime.Now.Ticks);
            List<Model.LuckyName> all = new List<Model.LuckyName>();
            all.AddRange(prepare_show_names);
            for (int i = 1; i <= count; i++)
            {
                int ri = rad.Next(min_index, max_index);
                Model.LuckyName name = all[ri];
                all[ri] = all[min_index];
                result.Add(name);
                min_index++;
            }
            return result;
        }
        /// <summary>
        /// Builds a comma-separated list of NameIds to leave out of this item's draw. It includes
        /// this item's Black list, Fix names bound to another group, the Fix names of other
        /// unfinished items, a random sample of their Range names, and the names drawn for other
        /// items that have Black lists. Returns null when a Range sample cannot be filled.
        /// </summary>
        private string get_except_ids(bool isPrepare)
        {
            var fixCheatMen = BLL.CheatMan.query_by_number(Title.Caption, CheatType.Fix);
            var rangeCheatMen = BLL.CheatMan.query_by_number(Title.Caption, CheatType.Range);
            var blackCheatMen = BLL.CheatMan.query_by_number(Title.Caption, CheatType.Black);
            //remove fix LuckyNumbers which CheatGoal group isnot current GroupIndex
            var remove_people = new List<CheatMan>();
            foreach (CheatMan p in fixCheatMen)
            {
                // A GroupIndex of 0 lets a Fix name go to any group. Any other value keeps it only
                // when it equals the current batch index.
                if(p.GroupIndex>0)
                if (p.GroupIndex != this.CurGroupIndex)
                    remove_people.Add(p);
            }
            string exceptIds = "";
            foreach (CheatMan p in blackCheatMen)
            {
                exceptIds += string.Format("{0},", p.NameId);
            }
            foreach (CheatMan p in remove_people)
            {
                fixCheatMen.Remove(p);
                exceptIds +=string.Format("{0},",p.NameId);
            }
            Hashtable ht = new Hashtable();
            
            List<LuckyItem > li_sorts=new List<LuckyItem> ();
            li_sorts.AddRange(Global.CurSchema.LuckyItems);
            // Other items are visited in ascending CurLuckyCount. ht already holds earlier picks,
            // so that order decides which Range names the later items sample.
            li_sorts.Sort((LuckyItem x, LuckyItem y) =>
            {
                return x.CurLuckyCount.CompareTo(y.CurLuckyCount);
            });
            foreach (LuckyItem li in li_sorts)
            {
                if (li.Title.Caption == this.Title.Caption)
                    continue;
                // Items that are already fully prepared, fully drawn or over reserve nothing.
                if (li.PrepareCount == li.LuckyCount || li.DidCount == li.LuckyCount || li.Status == LuckyRunStatus.Over)
                    continue;
                var fixCM = BLL.CheatMan.query_by_number(li.Title.Caption, CheatType.Fix);
                var rangeCM = BLL.CheatMan.query_by_number(li.Title.Caption, CheatType.Range);
                if (fixCM.Count == 0 && rangeCM.Count == 0)
                    continue;
                foreach (CheatMan p in fixCM)
                {
                    if (!ht.Contains(p.NameId))
                        ht.Add(p.NameId, p);
                }
                if(rangeCM.Count>0)
                {
                    var rad = new Random((int)DateTime.Now.Ticks);
                    var i = 0; var test_count = 0;
                    // Needs li.LuckyCount distinct Range names beyond those already held. For
                    // example, 5 Range names for a prize of 6 can never finish, and the loop gives
                    // up after about 1000 attempts.
                    while (i<li.LuckyCount)
                    {
                        int ri = rad.Next(0, rangeCM.Count);
                        var guy = rangeCM[ri];
                        if (!ht.Contains(guy.NameId))
                        {
                            ht.Add(guy.NameId, guy);
                            i++;
                        }
                        if (test_count++ > 1000)
                        {
                            Obremex.CommonLib.App.Log.OutputInfo("无法从白名单中取出足够的名额，内定逻辑不合理或过于复杂");
                            return null;
                        }
                    }
                }
            }

            foreach (DictionaryEntry p in ht)
                exceptIds += string.Format("{0},", p.Key.ToString());
            foreach (var li in Global.CurSchema.LuckyItems)
            {
                if (li.Title.Caption == this.Title.Caption)
                    continue;
                if (li.PrepareCount == li.LuckyCount || li.DidCount == li.LuckyCount || li.Status == LuckyRunStatus.Over)
                    continue;
                var blackCM = BLL.CheatMan.query_by_number(li.Title.Caption, CheatType.Black);
                if (blackCM.Count > 0)
                {
                    string black_ids = "";
                    foreach (CheatMan cm in blackCM)
                    {
                        black_ids += string.Format("{0},", cm.NameId);
                    }
                    if (black_ids.Length > 0)
                        black_ids = black_ids.Substring(0, black_ids.Length - 1);
                    // These are random draws made now, so the reserved names differ from call to
                    // call.
                    foreach (Model.LuckyName name in BLL.LuckyName.query_random(li.LuckyCount, IsAllowRepeatGoal, isPrepare, black_ids, "", ""))
                        exceptIds += string.Format("{0},", name.Id);
                }
            }
            // Strips the trailing comma. The result is an empty string when nothing is excluded.
            if (exceptIds.Length > 0)
                exceptIds = exceptIds.Substring(0, exceptIds.Length - 1);
            if(Obremex.CommonLib.App.Global.IsDebugMode)
                Obremex.CommonLib.App.Log.OutputInfo("ids:" + exceptIds);
            return exceptIds;
        }
        /// <summary>
        /// 验证抽奖结果是否合法
        /// 1、本次所有抽出来的奖项的是否在当前奖项指定的白名单之中
        /// 2、姓名在其他耷项中是否有指定回避某写姓名
        /// </summary>
        /// <param name="preGoalNames"></param>
        /// <returns></returns>
        private bool pre_verify_results(List<Model.LuckyName> preGoalNames)
        {
            if (!Global.Instance.IsRunCheatMode)
                return true;
            List<LuckyItem> arr_li = new List<LuckyItem>();
            arr_li.AddRange(Global.CurSchema.LuckyItems);
            if (Global.CurSchema.IsDescOrder)
                arr_li.Reverse();
            foreach (LuckyItem li in arr_li)
            {
                
                List<CheatMan> fixCM1 = BLL.CheatMan.query_by_number(li.Title.Caption, CheatType.Fix);
                List<CheatMan> rangeCM1 = BLL.CheatMan.query_by_number(li.Title.Caption, CheatType.Range);
                List<CheatMan> blackCM1 = BLL.CheatMan.query_by_number(li.Title.Caption, CheatType.Black);
                if (fixCM1.Count > 0)
                {
                    if (fixCM1.Count > li.LuckyCount)
                        return false;
                }
                if (rangeCM1.Count > 0)
                {
                    // A Range list only works when it is strictly larger than the prize. For
                    // example, 10 names for a prize of 10 fail.
                    if(rangeCM1.Count<=li.LuckyCount)
                    return false;
                }
                if (Obremex.CommonLib.App.Global.IsTrial)
                {
                    if (fixCM1.Count > 0 || rangeCM1.Count > 0 || blackCM1.Count > 0 || li.QuotaIsUsed)
                        return false;
                }
                switch (Obremex.CommonLib.App.Global.Serial)
                {
                    case "Basic":
                        if (fixCM1.Count > 0)
                            return false;
                        if (rangeCM1.Count > 0)
                            return false;
                        if (blackCM1.Count > 0)
                            return false;
                        if (li.QuotaIsUsed)
                            return false;
                        break;
                    case "All":
                    case "Professional":
                        if (li.QuotaIsUsed)
                            return false;
                        break;
                }
            }
            List<CheatMan> fixCM = BLL.CheatMan.query_by_number(Title.Caption, CheatType.Fix);
            List<CheatMan> rangeCM = BLL.CheatMan.query_by_number(Title.Caption, CheatType.Range);
            List<CheatMan> blackCM = BLL.CheatMan.query_by_number(Title.Caption, CheatType.Black);
            bool check_count_ok = true;
            // The draw must cover exactly the remaining places (LuckyCount - DidCount). In append
            // mode it may instead equal CancelCount.
            if (preGoalNames.Count != LuckyCount - DidCount)
            {
                if (this.IsAppendMode)
                {
                    if (preGoalNames.Count != CancelCount)
                        check_count_ok = false;
                }
                else{
                    check_count_ok = false;
                }
            }
            if(!check_count_ok)
            {
                Obremex.CommonLib.App.Log.OutputInfo(string.Format("{0}抽取数量与奖项数量不相符", Title.Caption));
                return false;
            }
            
            // Fix and Range are exclusive in this check. When Fix applies outside append mode,
            // every Fix name must be drawn, and the Range list is not checked.
            if (fixCM.Count > 0 && fixCM.Count <=LuckyCount && !IsAppendMode)
            {
                foreach (var guy in fixCM)
                {
                    bool hasInWhiteList = false;
                    foreach (var name in preGoalNames)
                    {
                        if (name.Id == guy.NameId)
                        {
                            hasInWhiteList = true;
                            break;
                        }
                    }
                    if (!hasInWhiteList)
                    {
                        Obremex.CommonLib.App.Log.OutputInfo(string.Format("{0}抽奖名单未出现在指定的白名单中，需要重新设置白名单逻辑", Title.Caption));
                        return false;
                    }
                }
            }
            else if (rangeCM.Count > 0 && rangeCM.Count > LuckyCount)
            {
                foreach (Model.LuckyName name in preGoalNames)
                {
                    bool hasInWhiteList = false;
                    foreach (CheatMan guy in rangeCM)
                    {
                        if (name.Id == guy.NameId)
                        {
                            hasInWhiteList = true;
                            break;
                        }
                    }
                    if (!hasInWhiteList)
                    {
                        Obremex.CommonLib.App.Log.OutputInfo(string.Format("{0}指定的白名单中未能出现，需要重新设置白名单逻辑", Title.Caption));
                        return false;
                    }
                }
            }
            if (blackCM.Count > 0)
            {
                foreach (Model.LuckyName name in preGoalNames)
                {
                    bool hasInBlackList = false;
                    foreach (CheatMan who in blackCM)
                    {
                        if (name.Id == who.NameId)
                        {
                            hasInBlackList = true;
                            break;
                        }
                    }
                    if (hasInBlackList)
                    {
                        Obremex.CommonLib.App.Log.OutputInfo(string.Format("{0}抽奖名单出现在指定的黑名单中，需要重新设置黑名单逻辑", Title.Caption));
                        return false;
                    }
                }
            }
            
            return true;
        }
        private List<Model.LuckyName> prepare_goals = new List<Model.LuckyName>();
        /// <summary>
        /// Prepares replacements for cancelled goals. It leaves out every goal in status list 99
        /// for this item and the item's Black list. The stored goals get status Prepare, and the
        /// method always returns true without running pre_verify_results.
        /// </summary>
        public bool pre_generate_append_goal_names()
        {
            int count = CancelCount;
            var fixCM = BLL.CheatMan.query_by_number(Title.Caption, CheatType.Fix);
            var rangeCheatMen = BLL.CheatMan.query_by_number(Title.Caption, CheatType.Range);
            var blackCheatMen = BLL.CheatMan.query_by_number(Title.Caption, CheatType.Black);
            prepare_goals.Clear();
            string prepareExceptIDStr = "";
            foreach (var p in BLL.Goal.query(Number, Goal.get_list_status(99), -1))
                prepareExceptIDStr += string.Format("{0},", p.NameId);
            foreach (var p in blackCheatMen)
                prepareExceptIDStr += string.Format("{0},", p.NameId);
            if (prepareExceptIDStr.Length > 0)
                prepareExceptIDStr = prepareExceptIDStr.Substring(0, prepareExceptIDStr.Length - 1);
            if (Global.Instance.IsRunCheatMode){
                // Range is used only when it is larger than the number needed. A short result is
                // topped up from the pool without that restriction.
                if (rangeCheatMen.Count > 0 && rangeCheatMen.Count > count)
                {
                    string cheatIDStr = "";
                    foreach (var p in rangeCheatMen)
                        cheatIDStr += string.Format("{0},", p.NameId);
                    if (cheatIDStr.Length > 0)
                        cheatIDStr = cheatIDStr.Substring(0, cheatIDStr.Length - 1);
                    prepare_goals = BLL.LuckyName.query_random(count, IsAllowRepeatGoal, true, prepareExceptIDStr, cheatIDStr, "");
                    if (prepare_goals.Count < count)
                        prepare_goals.AddRange(BLL.LuckyName.query_random(count-prepare_goals.Count, IsAllowRepeatGoal, true, prepareExceptIDStr, "", ""));
                }
                else
                {
                    prepare_goals = BLL.LuckyName.query_random(count, IsAllowRepeatGoal, true, prepareExceptIDStr, "", "");
                }
            }
            else
            {
                prepare_goals = BLL.LuckyName.query_random(count, IsAllowRepeatGoal, true, prepareExceptIDStr, "", "");
            }
            // The quota path discards the picks above. Each group gets only the part of its quota
            // not yet covered by goals in status list 10. The remainder is filled randomly with no
            // exclusion list, and the whole list is shuffled.
            if (Global.Instance.IsRunCheatMode && QuotaIsUsed)
            {
                prepare_goals.Clear();
                foreach (LuckyQuota quota in this.Quotas)
                {
                    if (quota.Count == 0)
                        continue;
                    ///先计算数据库中已经有多少人不需要配额的人员了
                    var allNameOK10 = BLL.Goal.query(Title.Caption, Goal.get_list_status(10), -1);
                    int db_count = 0;
                    foreach (Goal goal in allNameOK10)
                    {
                        if (BLL.NameGroup.get_group(BLL.LuckyName.query(goal.NameId).GroupId).GroupName == quota.GroupName)
                            db_count++;
                    }
                    if (db_count >= quota.Count)
                        continue;
                    var query_goals = BLL.LuckyName.query_random(quota.Count - db_count,
                        IsAllowRepeatGoal,
                        true,
                        "",
                        "",
                        quota.GroupName);
                    if (query_goals.Count > 0)
                        prepare_goals.AddRange(query_goals);
                }

                {
                    int random_count = count - prepare_goals.Count;
                    if (random_count > 0)
                    {
                        List<Model.LuckyName> goals_tmp = BLL.LuckyName.query_random(random_count, IsAllowRepeatGoal, true, "", "", "");
                        if (goals_tmp.Count > 0)
                            prepare_goals.AddRange(goals_tmp);
                    }
                    prepare_goals = CollectionHelper.Random(prepare_goals);
                }
            }
            // The new goals are numbered after the last stored index and share batch id BatchId +
            // 1. They are written in one batch_add.
            int last_index = BLL.Goal.get_last_index(Number);
            int cur_index = 1;
            int cur_batch_id = this.BatchId;
            
            List<Goal> goals_to_add = new List<Goal>();
            foreach (var name in prepare_goals)
            {
                Goal goal = new Goal();
                goal.ShowName = name.ShowName;
                goal.NameId = name.Id;
                goal.Index = last_index + cur_index;
                goal.BatchId = cur_batch_id + 1;
                goal.LuckyItemNumber = this.Title.Caption;
                goal.Time = DateTime.Now;
                goal.Status = GoalStatus.Prepare;
                goal.IsAllowRepeat = IsAllowRepeatGoal?1:0;
                goals_to_add.Add(goal);
                cur_index++;
            }
            BLL.Goal.batch_add(goals_to_add);
            return true;
        }
        
        /// <summary>
        /// Prepares this batch's winners, stores them as Prepare goals, then verifies them. Returns
        /// false without storing anything when get_except_ids gives null.
        /// </summary>
        public bool pre_generate_goal_names()
        {
            int count = this.LuckyCount - this.DidCount;
            var blackCheatMen = BLL.CheatMan.query_by_number(Title.Caption, CheatType.Black);
            var fixCM = BLL.CheatMan.query_by_number(Title.Caption, CheatType.Fix);
            var rangeCheatMen = BLL.CheatMan.query_by_number(Title.Caption, CheatType.Range);
            prepare_goals.Clear();
            string prepareExceptIDStr = get_except_ids(true);
            if (prepareExceptIDStr == null)
                return false;
            if (Global.Instance.IsRunCheatMode)
            {
                if(fixCM.Count==0&&rangeCheatMen.Count==0)
                    prepare_goals = BLL.LuckyName.query_random(count, IsAllowRepeatGoal, true, prepareExceptIDStr,"","");
                else
                {
                    string cheatIDStr = "";
                    if(fixCM.Count>0)
                    {
                    if (fixCM.Count <= count)//已经定几个人上榜了，因为生成最终名单时会插入前几个固定人员，原来随机生成一占个位置，最后又给剔除了，所以必须为这几个暂时留个位置
                    {
                        
                        // Single group: the Fix names go first, then random names fill the rest
                        // while avoiding both the exclusion list and the Fix ids. Each Fix entry's
                        // ShowName must resolve to a LuckyName, because name.Id is read directly.
                        if (GroupCount == 1)
                        {
                            foreach (var p in fixCM)
                                cheatIDStr += string.Format("{0},", p.NameId);
                            if (cheatIDStr.Length > 0)
                                cheatIDStr = cheatIDStr.Substring(0, cheatIDStr.Length - 1);
                            int last_for_random = count - fixCM.Count;
                            string fix_ids = "";
                            foreach (var p in fixCM)
                            {
                                    Model.LuckyName name = BLL.LuckyName.query(p.ShowName);
                                    prepare_goals.Add(name);
                                fix_ids += string.Format("{0},", name.Id);
                            }
                            if (fix_ids.Length > 0)
                                fix_ids = fix_ids.Substring(0, fix_ids.Length - 1);
                            if (last_for_random > 0)
                            {
                                var random_names = new List<Model.LuckyName>();
                                if (prepareExceptIDStr.Length > 0)
                                {
                                    string update_id = prepareExceptIDStr+","+fix_ids;
                                    random_names = BLL.LuckyName.query_random(last_for_random, IsAllowRepeatGoal, true, update_id, "", "");
                                }
                                else
                                    random_names = BLL.LuckyName.query_random(last_for_random, IsAllowRepeatGoal, true, fix_ids, "", "");
                                prepare_goals.AddRange(random_names);
                            }
                        }
                        else
                        {
                            // Grouped: Fix names with a matching GroupIndex fill their own group
                            // first. Each group is then padded to PerGroupCount with GroupIndex 0
                            // Fix names, then with random names. For example, with PerGroupCount 4
                            // and one bound name, up to 3 places are padded. GroupIndex 0 names
                            // left over once every group is full are not drawn.
                            var last_for_random = count - fixCM.Count;
                            string fix_ids = "";
                            List<Model.LuckyName> fix_names = new List<Model.LuckyName>();
                            List<Model.LuckyName> group_0_names = new List<Model.LuckyName>();
                            foreach (var cheat in fixCM)
                            {
                                Model.LuckyName name = BLL.LuckyName.query(cheat.ShowName);
                                if (name != null)
                                {
                                    if (cheat.GroupIndex == 0)
                                        group_0_names.Add(name);
                                    fix_names.Add(name);
                                    fix_ids += string.Format("{0},", name.Id);
                                }
                            }
                            if (fix_ids.Length > 0)
                                fix_ids = fix_ids.Substring(0, fix_ids.Length - 1);
                            List<Model.LuckyName> last_random_names = new List<Model.LuckyName>();
                            if (last_for_random > 0)
                            {
                                if (prepareExceptIDStr.Length > 0)
                                {
                                    string update_id = prepareExceptIDStr + (string.IsNullOrEmpty(fix_ids) ? "" : ","+fix_ids);
                                    last_random_names = BLL.LuckyName.query_random(last_for_random, IsAllowRepeatGoal, true, update_id, "", "");
                                }
                                else
                                    last_random_names = BLL.LuckyName.query_random(last_for_random, IsAllowRepeatGoal, true, fix_ids, "", "");
                            }
                                for (int group_index = 1; group_index <= GroupCount; group_index++)
                                {
                                    List<Model.LuckyName> tmp_goals = new List<Model.LuckyName>();
                                    foreach (CheatMan cheat in fixCM)
                                    {
                                        if (cheat.GroupIndex == group_index)
                                        {
                                            Model.LuckyName name = BLL.LuckyName.query(cheat.ShowName);
                                            tmp_goals.Add(name);
                                            // A name bound to this group is also taken out of the
                                            // GroupIndex 0 pool, so it cannot fill a second place.
                                            foreach (Model.LuckyName name1 in group_0_names)
                                            {
                                                if (name1.Id == name.Id)
                                                {
                                                    group_0_names.Remove(name1);
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                    if (tmp_goals.Count < PerGroupCount)
                                    {
                                        var diff_count = this.PerGroupCount - tmp_goals.Count;
                                        for (int i = 0; i < diff_count; i++)
                                        {
                                            if (group_0_names.Count <= 0)
                                                continue;
                                            var name1 = group_0_names[0];
                                            tmp_goals.Add(name1);
                                            group_0_names.RemoveAt(0);
                                        }
                                        diff_count = this.PerGroupCount - tmp_goals.Count;
                                        for (int i = 0; i < diff_count; i++)
                                        {
                                            if (last_random_names.Count  <= 0)
                                                continue;
                                            var name1 = last_random_names[0];
                                            tmp_goals.Add(name1);
                                            last_random_names.RemoveAt(0);
                                        }
                                    }
                                    prepare_goals.AddRange(tmp_goals);
                                }
                            
                        }
                    }
                    else
                    {
                        // When there are more Fix names than places, the whole draw is restricted
                        // to the Fix ids.
                        foreach (var p in fixCM)
                            cheatIDStr += string.Format("{0},", p.NameId);
                        if (cheatIDStr.Length > 0)
                            cheatIDStr = cheatIDStr.Substring(0, cheatIDStr.Length - 1);
                        prepare_goals = BLL.LuckyName.query_random(count, IsAllowRepeatGoal, true, prepareExceptIDStr, cheatIDStr, "");
                    }
                    }
                    else if (rangeCheatMen.Count > 0 && rangeCheatMen.Count > count)
                    {
                        foreach (var p in rangeCheatMen)
                            cheatIDStr += string.Format("{0},", p.NameId);
                        if (cheatIDStr.Length > 0)
                            cheatIDStr = cheatIDStr.Substring(0, cheatIDStr.Length - 1);
                        prepare_goals = BLL.LuckyName.query_random(count, IsAllowRepeatGoal, true, prepareExceptIDStr, cheatIDStr, "");
                    }
                }
            }
            else
            {
                // Outside IsRunCheatMode, no exclusion list is passed, not even the Black list.
                prepare_goals = BLL.LuckyName.query_random(count, IsAllowRepeatGoal, true, "", "", "");
            }
            // Shuffled unless IsGoalByOrderInWhiteNames is set. In that case the Fix names keep
            // their listed order at the front.
            if(!this.IsGoalByOrderInWhiteNames)
            {
                List<Model.LuckyName> new_list=new List<Model.LuckyName>();
                var rad = new Random((int)DateTime.Now.Ticks);
                int count1 = prepare_goals.Count;
                for(int i=0;i<count1;i++)
                {
                    int max = prepare_goals.Count;
                    int ri=rad.Next(0, max);
                    new_list.Add(prepare_goals[ri]);
                    prepare_goals.RemoveAt(ri);
                }
                prepare_goals.Clear();
                prepare_goals.AddRange(new_list);
            }
            // When quotas are used, the earlier picks are discarded. Each group's quota is drawn
            // with no exclusion list, the rest is filled randomly, and the list is always shuffled
            // regardless of IsGoalByOrderInWhiteNames.
            if (Global.Instance.IsRunCheatMode && QuotaIsUsed)
            {
                prepare_goals.Clear();
                foreach(LuckyQuota quota in this.Quotas)
                {
                    if (quota.Count == 0)
                        continue;
                    var query_goals = BLL.LuckyName.query_random(quota.Count,
                        IsAllowRepeatGoal,
                        true, 
                        "",
                        "",
                        quota.GroupName);
                    if (query_goals.Count > 0)
                        prepare_goals.AddRange(query_goals);
                }

                {
                    var random_count = count - prepare_goals.Count;
                    if (random_count > 0)
                    {
                        List<Model.LuckyName> goals_tmp = BLL.LuckyName.query_random(random_count, IsAllowRepeatGoal, true, "", "", "");
                        if (goals_tmp.Count > 0)
                            prepare_goals.AddRange(goals_tmp);
                    }
                }
                prepare_goals = CollectionHelper.Random(prepare_goals);
                
            }
            // The goals are stored before pre_verify_results runs, so a false return still leaves
            // them in the store with status Prepare.
            int last_index = BLL.Goal.get_last_index(Number);
            int cur_index = 1;
            int cur_batch_id = this.BatchId;
            List<Goal> goals_to_add = new List<Goal>();
            foreach (var name in prepare_goals)
            {
                Goal goal = new Goal();
                goal.ShowName = name.ShowName;
                goal.NameId = name.Id;
                goal.Index = last_index + cur_index;
                goal.BatchId = cur_batch_id + 1;
                goal.LuckyItemNumber = this.Title.Caption;
                goal.Time = DateTime.Now;
                goal.Status = GoalStatus.Prepare;
                goal.IsAllowRepeat = IsAllowRepeatGoal?1:0;
                goals_to_add.Add(goal);
                cur_index++;
            }
            BLL.Goal.batch_add(goals_to_add);
            return pre_verify_results(prepare_goals);
        }
        
        /// <summary>
        /// Loads the scroll cache used by query_from_caches_for_scroll, up to max_cache_count names
        /// with isPrepare false. prepareExceptIDStr is never filled here. The Fix or Range ids
        /// restrict the cache only when IsScrollOnlyInWhiteNames is set.
        /// </summary>
        public void pre_generate_show_names()
        {
            var fixCM = BLL.CheatMan.query_by_number(Title.Caption, CheatType.Fix);
            var rangeCheatMen = BLL.CheatMan.query_by_number(Title.Caption, CheatType.Range);
            var blackCheatMen = BLL.CheatMan.query_by_number(Title.Caption, CheatType.Black);
            int count = 0;
            if (this.IsAppendMode)
            {
                count = this.CancelCount;
            }
            else
            {
                count = this.CurLuckyCount;
            }
                string prepareExceptIDStr = "";
            if (Global.Instance.IsRunCheatMode)
            {
                if(fixCM.Count==0&&rangeCheatMen.Count==0)
                    prepare_show_names = BLL.LuckyName.query_random(max_cache_count, IsAllowRepeatGoal, false, prepareExceptIDStr, "", "");
                else
                {
                    string cheatIDStr = "";
                    if(fixCM.Count>0)
                    {
                    if (fixCM.Count <= count)//已经定几个人上榜了，因为生成最终名单时会插入前几个固定人员，原来随机生成一占个位置，最后又给剔除了，所以必须为这几个暂时留个位置
                    {
                      foreach (var p in fixCM)
                        cheatIDStr += string.Format("{0},", p.NameId);
                        if (cheatIDStr.Length > 0)
                            cheatIDStr = cheatIDStr.Substring(0, cheatIDStr.Length - 1);
                        int last_for_random = count - fixCM.Count;
                        string fix_ids = "";
                        foreach (var p in fixCM)
                            fix_ids += string.Format("{0},", p.NameId);
                        if (fix_ids.Length > 0)
                            fix_ids = fix_ids.Substring(0, fix_ids.Length - 1);
                        if (last_for_random > 0)
                        {
                            if (prepareExceptIDStr.Length > 0)
                            {
                                string update_id = prepareExceptIDStr + "," + fix_ids;
                                BLL.LuckyName.query_random(last_for_random, IsAllowRepeatGoal, false, update_id, "", "");
                            }
                            else
                                BLL.LuckyName.query_random(last_for_random, IsAllowRepeatGoal, false, fix_ids, "", "");
                        }
                    }
                    else
                    {
                        foreach (var p in fixCM)
                            cheatIDStr += string.Format("{0},", p.NameId);
                        if (cheatIDStr.Length > 0)
                            cheatIDStr = cheatIDStr.Substring(0, cheatIDStr.Length - 1);
                    }
                    }
                    else if (rangeCheatMen.Count > 0 && rangeCheatMen.Count > count)
                    {
                        foreach (var p in rangeCheatMen)
                            cheatIDStr += string.Format("{0},", p.NameId);
                        if (cheatIDStr.Length > 0)
                            cheatIDStr = cheatIDStr.Substring(0, cheatIDStr.Length - 1);
                    }
                    prepare_show_names = BLL.LuckyName.query_random(max_cache_count, IsAllowRepeatGoal, false, prepareExceptIDStr, IsScrollOnlyInWhiteNames?cheatIDStr:"", "");
                }
            }
            else
            {
                prepare_show_names = BLL.LuckyName.query_random(max_cache_count, IsAllowRepeatGoal, false, "","","");
            }
            
        }

        public bool IsAllowRepeatGoal { get; set; }
        public bool IsHiddenInStartPage { get; set; }
        /// <summary>
        /// Both this and OverCount count goals in status list 11 for this caption, and both are
        /// re-queried on every read.
        /// </summary>
        public int DidCount
        {
            get
            {
                return BLL.Goal.get_goal_count(Title.Caption, Goal.get_list_status(11));
            }
        }
        public int GoalCount
        {
            get;
            set;
        }
        /// <summary>
        /// Counts the same status list 5 that generateNames commits from.
        /// </summary>
        public int PrepareCount
        {
            get
            {
                return BLL.Goal.get_goal_count(Title.Caption, Goal.get_list_status(5));
            }
        }
        /// <summary>
        /// 当前奖项作废的数量
        /// </summary>
        public int CancelCount
        {
            get
            {
                return BLL.Goal.get_goal_count(Title.Caption, Goal.get_list_status(3));
            }
        }
        public int ConfirmCount
        {
            get
            {
                return BLL.Goal.get_goal_count(Title.Caption, Goal.get_list_status(2));
            }
        }
        public int OverCount
        {
            get
            {
                return BLL.Goal.get_goal_count(Title.Caption, Goal.get_list_status(11));
            }
        }
        /// <summary>
        /// 运行中的新名单
        /// </summary>
        public int NewCount
        {
            get
            {
                return BLL.Goal.get_goal_count(Title.Caption, Goal.get_list_status(1));
            }
        }
        public int ColumnCount { get; set; }
        public int RowSpace { get; set; }
        public string Type { get; set; }
        public bool IsShowText4Picture { get; set; }
        public int NameOffsetY { get; set; }
        
        public int NameOffsetX { get; set; }
        public int PicShowWidth { get; set; }
        public int PicShowHeight { get; set; }
        public class RemoteGoal
        {
            public string Caption;
            public List<string> GoalNames=new List<string>();
        }       

        /// <summary>
        /// Copies the settings only. Status, Luckys, ShowGoals and the batch index start fresh,
        /// while Groups is copied. Title, NameFont and Quotas are cloned, but Image is assigned as
        /// is.
        /// </summary>
        public LuckyItem Clone()
        {
            LuckyItem newLi = new LuckyItem();
            newLi.ColumnCount = ColumnCount;
            newLi.RowSpace = RowSpace;
            newLi.GroupCount = GroupCount;
            newLi.LuckyCount = LuckyCount;
            newLi.Title = Title.Clone();
            newLi.Image = Image;
            newLi.IsShowIndex = IsShowIndex;
            newLi.ShowIndexPrefix = ShowIndexPrefix;
            newLi.ShowIndexSuffix = ShowIndexSuffix;
            newLi.LIShowType = LIShowType;
            newLi.IsAllowRepeatGoal = IsAllowRepeatGoal;
            newLi.IsHiddenInStartPage = IsHiddenInStartPage;
            newLi.IsShowText4Picture = IsShowText4Picture;
            newLi.NameOffsetY = NameOffsetY;
            newLi.NameOffsetX = NameOffsetX;
            newLi.IsTemp = IsTemp;
            newLi.PrizeName = PrizeName;
            newLi.Type = Type;
            newLi.IsUseCustomNameFont = IsUseCustomNameFont;
            if (this.NameFont != null)
                newLi.NameFont = NameFont.Clone();
            newLi.IsGoalByOrderInWhiteNames = IsGoalByOrderInWhiteNames;
            newLi.IsScrollOnlyInWhiteNames = IsScrollOnlyInWhiteNames;
            if (Quotas != null)
                newLi.Quotas = Quotas.ConvertAll(q => q.Clone());
            newLi.XNType = XNType;
            newLi.XNShowOrder = XNShowOrder;
            newLi.XuanNianCount = XuanNianCount;
            newLi.PicShowWidth = PicShowWidth;
            newLi.PicShowHeight = PicShowHeight;
            newLi.Groups.AddRange(Groups);
            return newLi;
        }
        /// <summary>
        /// int.Parse throws FormatException for a malformed LuckyCount, PicShowWidth, PicShowHeight
        /// or RowSpace. GroupCount falls back to 0 when absent, so it must be set to at least 1
        /// before PerGroupCount or Init is used.
        /// </summary>
        public static LuckyItem LoadFromXml(XmlNode node)
        {
            LuckyItem luckyItem = new LuckyItem();

            luckyItem.Title = LuckyTitle.LoadFromXml(node, "Title");
            luckyItem.PrizeName = Xml.ReadStringAttributeValue(node, "PrizeName", "");

            XmlAttribute att_luckyCount = node.Attributes["LuckyCount"];
            if (att_luckyCount != null)
                luckyItem.LuckyCount = int.Parse(att_luckyCount.Value);
            XmlAttribute att_ISS = node.Attributes["IsShowIndex"];
            // Only "1" counts as true. Every other value, including "true", reads as false.
            if (att_ISS != null)
                luckyItem.IsShowIndex = (att_ISS.Value == "1" ? true : false);
            luckyItem.ShowIndexPrefix = Xml.ReadStringAttributeValue(node, "ShowIndexPrefix", "第");
            luckyItem.ShowIndexSuffix = Xml.ReadStringAttributeValue(node, "ShowIndexSuffix", "名");

            string lis = Xml.ReadStringAttributeValue(node, "LIShowType","Once");
            // An unrecognised value leaves LIShowType at its default enum value.
            if (lis == LIShowType.No.ToString())
                luckyItem.LIShowType = LIShowType.No;
            else if (lis == LIShowType.Once.ToString())
                luckyItem.LIShowType = LIShowType.Once;
            else if (lis == LIShowType.Always.ToString())
                luckyItem.LIShowType = LIShowType.Always;
            XmlAttribute att_isAllowRepeatGoal = node.Attributes["IsAllowRepeatGoal"];
            if (att_isAllowRepeatGoal != null)
                luckyItem.IsAllowRepeatGoal = att_isAllowRepeatGoal.Value == "1" ? true : false;
            else
                luckyItem.IsAllowRepeatGoal = false;
            luckyItem.IsHiddenInStartPage = Xml.ReadBoolAttributeValue(node, "IsHiddenInStartPage", false);
            luckyItem.GroupCount=Xml.ReadIntAttributeValue(node, "GroupCount", 0);
            XmlAttribute att_type = node.Attributes["Type"];
            if (att_type != null)
                luckyItem.Type = att_type.Value;
            else
                luckyItem.Type = "Text";
            XmlAttribute att_isPic = node.Attributes["IsShowText4Picture"];
            if (att_isPic != null)
                luckyItem.IsShowText4Picture = att_isPic.Value == "1" ? true : false;
            luckyItem.NameOffsetY = Xml.ReadIntAttributeValue(node, "NameOffsetY", 0);
            luckyItem.NameOffsetX = Obremex.CommonLib.IO.Xml.ReadIntAttributeValue(node, "NameOffsetX", 0);
            luckyItem.IsUseCustomNameFont = Xml.ReadBoolAttributeValue(node, "IsUseCustomNameFont", false);
            luckyItem.NameFont = LuckyFont.LoadFromXml(node, "NameFont");
            XmlAttribute att_picShowWidth = node.Attributes["PicShowWidth"];
            if (att_picShowWidth != null)
                luckyItem.PicShowWidth = int.Parse(att_picShowWidth.Value);
            XmlAttribute att_picShowHeight = node.Attributes["PicShowHeight"];
            if (att_picShowHeight != null)
                luckyItem.PicShowHeight = int.Parse(att_picShowHeight.Value);
            luckyItem.Image = LuckyImage.LoadFromXml(node, "Image");
            // A missing or zero ColumnCount becomes 1, so a loaded item never divides by zero
            // columns in countParam.
            luckyItem.ColumnCount = Obremex.CommonLib.IO.Xml.ReadIntAttributeValue(node, "ColumnCount", 0);
            if (luckyItem.ColumnCount == 0)
                luckyItem.ColumnCount = luckyItem.default_ColumnCount;
            XmlAttribute att_rowSpace = node.Attributes["RowSpace"];
            if (att_rowSpace != null)
            {
                luckyItem.RowSpace = int.Parse(att_rowSpace.Value);
            }
            else
                luckyItem.RowSpace = 5;
            luckyItem.IsGoalByOrderInWhiteNames = Obremex.CommonLib.IO.Xml.ReadBoolAttributeValue(node, "IsGoalByOrderInWhiteNames", false);
            luckyItem.IsScrollOnlyInWhiteNames = Obremex.CommonLib.IO.Xml.ReadBoolAttributeValue(node, "IsScrollOnlyInWhiteNames", false);
            luckyItem.Quotas = LuckyQuota.LoadFromXml(node, "Quotas");
            luckyItem.XNType = Xml.ReadBoolAttributeValue(node, "XuanNianType", false) ? XuanNianType.Yes : XuanNianType.None;
            // Any value other than "DESC" reads as ASC.
            luckyItem.XNShowOrder = Xml.ReadStringAttributeValue(node, "XNShowOrder", "") == XuanNianShowOrder.DESC.ToString() ? XuanNianShowOrder.DESC : XuanNianShowOrder.ASC;
            // Falls back to 0 when absent, unlike the field initializer, which is 1.
            luckyItem.XuanNianCount = Xml.ReadIntAttributeValue(node, "XuanNianCount",0);
            return luckyItem;
           
        }
        /// <summary>
        /// Writes the attributes that LoadFromXml reads. IsShowIndex and IsAllowRepeatGoal are
        /// written as "1"/"0" because the loader compares with "1". The Image, NameFont and Quotas
        /// children are written only when they are not null.
        /// </summary>
        public XmlNode SaveToXml(XmlDocument document, string name)
        {
            XmlNode node = document.CreateElement(name);
            node.AppendChild(Title.SaveToXml(document, "Title"));
            Xml.WriteStringAttributeValue(document, node, "PrizeName", PrizeName);
            XmlAttribute att_luckcount = document.CreateAttribute("LuckyCount");
            att_luckcount.Value = LuckyCount.ToString();
            node.Attributes.Append(att_luckcount);
            XmlAttribute att_ISS = document.CreateAttribute("IsShowIndex");
            att_ISS.Value = (IsShowIndex ? "1" : "0");
            node.Attributes.Append(att_ISS);
            Xml.WriteStringAttributeValue(document, node, "ShowIndexPrefix", ShowIndexPrefix);
            Xml.WriteStringAttributeValue(document, node, "ShowIndexSuffix", ShowIndexSuffix);
            XmlAttribute att_type = document.CreateAttribute("Type");
            att_type.Value = Type;
            node.Attributes.Append(att_type);
            XmlAttribute gc_att = document.CreateAttribute("GroupCount");
            gc_att.Value = GroupCount.ToString();
            node.Attributes.Append(gc_att);
            Xml.WriteBoolAttributeValue(document, node, "IsShowText4Picture", IsShowText4Picture);
            Xml.WriteIntAttributeValue(document, node, "NameOffsetY", NameOffsetY);
            Xml.WriteIntAttributeValue(document, node, "NameOffsetX", NameOffsetX);
            Xml.WriteBoolAttributeValue(document, node, "IsUseCustomNameFont", IsUseCustomNameFont);
            if (NameFont != null)
                node.AppendChild(NameFont.SaveToXml(document, "NameFont"));
            XmlAttribute att_picShowWidth = document.CreateAttribute("PicShowWidth");
            att_picShowWidth.Value = PicShowWidth.ToString();
            node.Attributes.Append(att_picShowWidth);
            XmlAttribute att_picShowHeight = document.CreateAttribute("PicShowHeight");
            att_picShowHeight.Value = PicShowHeight.ToString();
            node.Attributes.Append(att_picShowHeight);
            if (Image != null)
            {
                XmlNode img_node = Image.SaveToXml(document, "Image");
                node.AppendChild(img_node);
            }
            Xml.WriteIntAttributeValue(document, node, "ColumnCount", ColumnCount);
            Xml.WriteIntAttributeValue(document, node, "RowSpace", RowSpace);

            Xml.WriteStringAttributeValue(document, node, "LIShowType", LIShowType.ToString());
            XmlAttribute att_isarp = document.CreateAttribute("IsAllowRepeatGoal");
            att_isarp.Value = (!IsAllowRepeatGoal ? "0" : "1");
            node.Attributes.Append(att_isarp);
            Xml.WriteBoolAttributeValue(document, node, "IsHiddenInStartPage", IsHiddenInStartPage);
            Xml.WriteBoolAttributeValue(document, node, "IsGoalByOrderInWhiteNames", IsGoalByOrderInWhiteNames);
            Xml.WriteBoolAttributeValue(document, node, "IsScrollOnlyInWhiteNames", IsScrollOnlyInWhiteNames);
            if (Quotas != null)
            {
                var quotaNode = LuckyQuota.SaveToXml(document, Quotas, "Quotas");
                if (quotaNode != null)
                    node.AppendChild(quotaNode);
            }
            Xml.WriteBoolAttributeValue(document, node, "XuanNianType",(this.XNType==XuanNianType.Yes));
            Xml.WriteStringAttributeValue(document, node, "XNShowOrder",this.XNShowOrder==XuanNianShowOrder.ASC?"ASC":"DESC");
            Xml.WriteIntAttributeValue(document, node, "XuanNianCount",this.XuanNianCount);
            return node;
        }

    }
}
