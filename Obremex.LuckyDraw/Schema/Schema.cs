/*
 * Holds one lucky-draw screen's configuration: titles, layout areas, images, music and the list of
 * prize items. It is loaded from and saved to an XML file, and it paints the whole screen on each
 * frame through Global.Controller. Draw branches on Global.schemaManager.IsShowResult: the result
 * view paints only the final results area, while the drawing view paints the item title, scroll
 * list, live results and the button. In the designer, screen points are turned into canvas points
 * and hit-tested against the layouts, and AutoLayout places the areas in dependency order.
 * BeginLucky either restores a cached run or validates the name list and rules, then runs the
 * winner pre-generation loop inside a modal WaitForm.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using BaseLib.BLL;
using BaseLib;
using Obremex.CommonLib;
using Obremex.CommonLib.IO;
using Obremex.CommonLib.Image;
using Obremex.CommonLib.App;
using Obremex.CommonLib.Net;
using Obremex.LuckyDraw.Model;
using Obremex.LuckyDraw.UI;
using Log = Obremex.CommonLib.App.Log;
using File = System.IO.File;

namespace Obremex.LuckyDraw.Schema
{
    /// <summary>
    /// Many drawing, layout and hit-test methods read the schema through Global.CurSchema instead
    /// of this, so they assume this instance is the current schema.
    /// </summary>
    public class Schema : BaseSchema
    {
        private object _lock = new object();
        /// <summary>
        /// The layout being dragged in the designer. DrawDragObject turns a pending drag into an
        /// active one and draws its guide lines, and it does nothing while this is null.
        /// </summary>
        public LuckyLayout CurDragObject;

        /// <summary>
        /// Pixels kept free at the bottom of the canvas. AutoButtonLayout sets it to 40 before
        /// placing the button, and AutoTimeArea subtracts it, so the button and clock sit above
        /// that strip.
        /// </summary>
        public int TaskBarHeight = 40;
        private float _xScroll;
        private LuckyFont lfTrial = new LuckyFont() { Color = Color.White, Family = "黑体", Size = 20f, Style = FontStyle.Regular, Weight = FontStyle.Regular };
        /// <summary>
        /// Creates only some members: the item list, the name-show settings, both background
        /// images, the default units and the system font. Areas such as ScrollArea, ResultArea,
        /// TimeArea and PrizeImage stay null until LoadFromXml assigns them, so drawing needs a
        /// schema produced by LoadFromXml.
        /// </summary>
        public Schema()
        {
            LuckyItems = new List<LuckyItem>();
            LuckyNameShow = new LuckyNameShow();
            BackgroundResult = new LuckyImage();
            BackgroundImage = new LuckyImage();
            // LoadFromXml falls back to these same two unit strings when the file's attributes are
            // empty, so a unit is never blank after loading.
            LuckyItemUnit = "名";
            GroupUnit = "组";
            SystemDefaultFont = new LuckyFont();
        }

        /// <summary>
        /// 用于显示提示信息、演示模式广告信息等非客户配置相关信息
        /// </summary>
        public LuckyFont SystemDefaultFont
        {
            get;
            set;
        }

        /// <summary>
        /// 奖项列表
        /// </summary>
        public List<LuckyItem> LuckyItems
        {
            get;
            set;
        }

        /// <summary>
        /// 当前正在抽奖的项目
        /// </summary>
        public LuckyItem CurrentLuckyItem
        {
            // Null between rounds and on the launch screen. Background choice, music, button
            // image, item title and the scroll area all branch on whether it is null and on its
            // Status.
            get;
            set;
        }

        public bool IsSimulate
        {
            get;
            set;
        }



        #region + UI +
        /// <summary>
        /// 根据鼠标位置获取光标形状
        /// </summary>
        /// <param name="ptMouse"></param>
        public Cursor CheckCursor(Point ptMouse)
        {
            // The mouse point arrives in screen coordinates; GetDragType tells which part of which
            // area a press there would grab, so the cursor shows what the drag will do.
            switch (GetDragType(ptMouse))
            {
                // Edge grabs resize along one axis. Corners resize diagonally: top-left and
                // bottom-right share the NWSE cursor, top-right and bottom-left share NESW.
                case DragType.Left:
                case DragType.Right:
                    return Cursors.SizeWE;
                case DragType.Top:
                case DragType.Bottom:
                    return Cursors.SizeNS;
                case DragType.LeftTop:
                case DragType.RightBottom:
                    return Cursors.SizeNWSE;
                case DragType.RightTop:
                case DragType.LeftBottom:
                    return Cursors.SizeNESW;
                // A press inside an area moves it instead of resizing it, so the four-way move
                // cursor is shown.
                case DragType.In:
                    return Cursors.SizeAll;
            }
            // Any other drag type, including a point over no area, gets the normal arrow.
            return Cursors.Arrow;
        }

        /// <summary>
        /// 检查指定点是否在边框附近，并返回相应的光标
        /// </summary>
        /// <param name="point">窗口坐标</param>
        /// <returns></returns>
        public Cursor GetCursor(Point point, Rectangle rect, int offset)
        {
            // Each edge band starts one pixel outside the edge and is 1 + 2·offset wide, so it
            // reaches further inward than outward. For example, offset 5 and rect.Left 100 give a
            // band from x 99 that is 11 pixels wide.
            Rectangle rectLeft = new Rectangle(rect.Left - 1, rect.Top, 1 + offset * 2, rect.Height);
            if (GdiTools.IsIn(point, rectLeft))
                return Cursors.SizeWE;
            Rectangle rectRight = new Rectangle(rect.Right - 1, rect.Top, 1 + offset * 2, rect.Height);
            if (GdiTools.IsIn(point, rectRight))
                return Cursors.SizeWE;
            Rectangle rectTop = new Rectangle(rect.Left, rect.Top - 1, rect.Width, 1 + offset * 2);
            if (GdiTools.IsIn(point, rectTop))
                return Cursors.SizeNS;
            Rectangle rectBottom = new Rectangle(rect.Left, rect.Bottom - 1, rect.Width, 1 + offset * 2);
            if (GdiTools.IsIn(point, rectBottom))
                return Cursors.SizeNS;
            // The left and right bands span the full height and are tested first, so a point in a
            // corner reports SizeWE. Points outside every band get the arrow.
            return Cursors.Arrow;
        }

        /// <summary>
        /// 检查指定点是否在边框附近
        /// </summary>
        /// <param name="ptMouse">屏幕坐标</param>
        /// <returns></returns>
        public bool IsOnBorder(Point ptMouse)
        {
            // Relies on the numeric order of DragType: only values above In count as border hits,
            // so a press inside an area, which would move it, gives false.
            return GetDragType(ptMouse) > DragType.In;
        }
        #endregion

        #region + 属性 +
        /// <summary>
        /// 抽奖编号
        /// </summary>
        public string Number
        {
            get;
            set;
        }

        /// <summary>
        /// 抽奖标题
        /// </summary>
        public string Name
        {
            // Also used by Save as the file name when the LastSchema config value is empty.
            get;
            set;
        }

        /// <summary>
        /// 分类编号，用于投影客户端进行查找分组文件
        /// </summary>
        public string CategoryNumber
        {
            get;
            set;
        }



        #endregion
        /// <summary>
        /// 是否逆序
        /// </summary>
        public bool IsDescOrder
        {
            // Reverses only the working copies of LuckyItems, in CallbackFunction_TestInnerFix and
            // restore_from_cache. The list itself keeps document order and is saved in that order.
            get;
            set;
        }


        /// <summary>
        /// 奖项字体，滚动中名单默认字体 这个CurSchema直接从schema.xml中载入，并非界面选择
        /// </summary>
        public LuckyFont LuckyItemFont
        {
            get;
            set;
        }

        /// <summary>
        /// 奖项标题
        /// </summary>
        public LuckyItemTitle LuckyItemTitle
        {
            get;
            set;
        }


        /// <summary>
        /// 滚动区域
        /// </summary>
        public LuckyScrollArea ScrollArea
        {
            get;
            set;
        }

        /// <summary>
        /// 结果区域
        /// </summary>
        public BaseLib.LuckyResultArea ResultArea
        {
            get;
            set;
        }

        /// <summary>
        /// 抽奖结束后的结果区域
        /// </summary>
        public BaseLib.LuckyResultArea ResultInOverArea
        {
            get;
            set;
        }

        /// <summary>
        /// 时间显示区域
        /// </summary>
        public LuckyTimeArea TimeArea
        {
            get;
            set;
        }


        /// <summary>
        /// 奖品图片
        /// </summary>
        public LuckyPrizeImage PrizeImage
        {
            get;
            set;
        }

        /// <summary>
        /// 背景图片
        /// </summary>
        public LuckyImage BackgroundImage
        {
            get;
            set;
        }

        /// <summary>
        /// 结果背景图片
        /// </summary>
        public LuckyImage BackgroundResult
        {
            get;
            set;
        }

        /// <summary>
        /// LOGO
        /// </summary>
        public LuckyLogo Logo
        {
            get;
            set;
        }


        /// <summary>
        /// 自定义图片，例如底部加入五角星图片之类
        /// </summary>
        public LuckyCustomImage CustomImage
        {
            get;
            set;
        }

        /// <summary>
        /// 背景音乐
        /// </summary>
        public LuckyMusic BackgroundMusic
        {
            get;
            set;
        }

        /// <summary>
        /// 滚动开始音乐
        /// </summary>
        public LuckyMusic ScrollStartMusic
        {
            get;
            set;
        }

        /// <summary>
        /// 滚动停止音乐
        /// </summary>
        public LuckyMusic ScrollStopMusic
        {
            get;
            set;
        }

        /// <summary>
        /// 中奖音乐
        /// </summary>
        public LuckyMusic GoalMusic
        {
            get;
            set;
        }

        public string NameAlginment
        {
            // Kept as a string. LoadFromXml sets it to Center when the attribute is absent, and
            // SaveToXml always writes it back.
            get;
            set;
        }

        public bool IsShowBGAlpha
        {
            get;
            set;
        }

        public int ShowBGAlpha
        {
            get;
            set;
        }

        public LuckyFont ResultTitleFont
        {
            get;
            set;
        }

        public LuckyFont ResultNameFont
        {
            get;
            set;
        }

        public LuckyFont ResultScrollFont
        {
            get;
            set;
        }

        /// <summary>
        /// 领奖音乐
        /// </summary>
        public LuckyMusic PrizeShowMusic
        {
            get;
            set;
        }



        /// <summary>
        /// 名单控制配置
        /// </summary>
        public LuckyNameShow LuckyNameShow
        {
            get;
            set;
        }

        /// <summary>
        /// 是否在显示奖品的原来逐字滚动提示
        /// </summary>
        public bool IsShowScrollTip
        {
            get;
            set;
        }

        /// <summary>
        /// 奖项人数单位
        /// </summary>
        public string LuckyItemUnit
        {
            // Appended after every count and rank range in the item title, e.g. a count of 10
            // followed directly by the unit.
            get;
            set;
        }

        /// <summary>
        /// 组的单位
        /// </summary>
        public string GroupUnit
        {
            get;
            set;
        }

        /// <summary>
        /// 结果音乐
        /// </summary>
        public LuckyMusic ResultMusic
        {
            get;
            set;
        }

        public int ResultColumnWidth
        {
            get;
            set;
        }

        public int ResultRowHeight
        {
            get;
            set;
        }

        public int ResultScrollSpeed
        {
            // Besides the result settings, DrawTitle passes this value plus one as the subtitle
            // marquee speed, so a stored 0 still hands Marquee a speed of 1.
            get;
            set;
        }

        /// <summary>
        /// 颁奖音乐
        /// </summary>
        public LuckyMusic BanJiangMusic
        {
            get;
            set;
        }


        /// <summary>
        /// 悬念音乐
        /// </summary>
        public LuckyMusic XuanNianMusic
        {
            get;
            set;
        }


        /// <summary>
        /// 播放音乐 此函数内自动判断是播放滚动音乐还是背景音乐
        /// </summary>
        public void PlayMusic()
        {
            //是否显示名单
            if (Global.schemaManager.IsShowResult && !string.IsNullOrEmpty(ResultMusic.Name))
            {
                // The result view takes priority, but only when a result track is named. With an
                // empty ResultMusic.Name, control falls through to the item and background logic
                // below.
                string res_path = string.Format("{0}\\Schema\\Music\\Result\\{1}", Application.StartupPath, ResultMusic.Name);
                Mp3Manager.Instance.AsynPlay(res_path, true);
                return;
            }
            // With no current item, the idle screen between rounds plays the background track from
            // the Background folder beside the executable.
            if (CurrentLuckyItem == null)
            {
                string bg = string.Format("{0}\\Schema\\Music\\Background\\{1}", Application.StartupPath, BackgroundMusic.Name);
                Mp3Manager.Instance.AsynPlay(bg, true);
                return;
            }
            //根据奖项状态播放领奖音乐或滚动音乐
            if (CurrentLuckyItem != null)
            {
                // Plan plays the prize-show track and Running plays the scroll-start track. Stop,
                // Over and any other status start no new track here.
                switch (CurrentLuckyItem.Status)
                {
                    case LuckyRunStatus.Plan:
                        string bg = string.Format("{0}\\Schema\\Music\\PrizeShow\\{1}", Application.StartupPath, PrizeShowMusic.Name);
                        Mp3Manager.Instance.AsynPlay(bg, true);
                        break;
                    case LuckyRunStatus.Running:
                        string scroll = string.Format("{0}\\Schema\\Music\\ScrollStart\\{1}", Application.StartupPath, Global.CurSchema.ScrollStartMusic.Name);
                        Mp3Manager.Instance.AsynPlay(scroll, true);
                        break;
                }
            }
        }



        /// <summary>
        /// 绘制文本类型的抽奖软件
        /// </summary>
        /// <param name="width">方案界面区域的宽度</param>
        /// <param name="height">方案界面区域的高度</param>
        public override void Draw(float width, float height)
        {
            // Order matters because each call paints over the earlier ones: background first, then
            // the custom image, logo and titles, then the state-specific areas, then the drag
            // guide lines, with the clock last and on top.
            DrawBackGround(width, height);
            DrawCustomImage(width, height);

            DrawLogo(width, height);
            DrawTitle(width, height);
            // The result view draws only the final results area. The item title, scroll list, live
            // result list and button are skipped, and DrawButton also checks this flag itself.
            if (Global.schemaManager.IsShowResult)
            {
                DrawResultInOver(width, height);
            }
            else
            {
                DrawLuckyItemTitle();
                DrawScrollArea();
                DrawResultArea();
                DrawButton(width, height);
            }
            // The drag guides come after all areas so that, while dragging in the designer, they
            // stay visible over whatever lies beneath.
            DrawDragObject(Global.uiManager.MousePoint);
            DrawTime();
        }
        /// <summary>
        /// 绘制LOGO
        /// </summary>
        /// <param name="width"></param>
        /// <param name="height"></param>
        public void DrawLogo(float width, float height)
        {
            // A missing logo, a missing layout, a missing image entry or an absent file each end
            // the method quietly, so the screen simply has no logo.
            if (Logo == null)
            {
                return;
            }
            if (Logo.Layout == null)
            {
                return;
            }

            //绘制可拖拽虚线矩形
            Logo.Layout.DrawDragGraphics(Global.Controller);

            if (Logo.Image == null)
            {
                return;
            }
            // Logo files are looked up under BaseGlobal.RootPath, whereas backgrounds and music
            // are looked up under Application.StartupPath.
            string criPath = string.Format("{0}\\Schema\\Images\\Logo\\{1}", BaseGlobal.RootPath, Logo.Image.Name);
            if (!File.Exists(criPath))
            {
                return;
            }

            // IsShow hides only the picture; the outline above has already been drawn either way.
            if (Logo.Layout.IsShow)
            {
                Global.Controller.DrawImage(criPath, (RectangleF)Logo.Layout.RectOccupy);
            }
        }

        /// <summary>
        /// Picks the background file. In the result view, or when no item is current, it prefers
        /// BackgroundResult and falls back to BackgroundImage when that name is empty or its file
        /// is absent. During a round it always uses BackgroundImage.
        /// </summary>
        public void DrawBackGround(float width, float height)
        {
            string bgPath = "";
            if (Global.schemaManager.IsShowResult || Global.CurSchema.CurrentLuckyItem == null)
            {
                // For example, a null or empty BackgroundResult name gives the BackgroundImage
                // file at once. A BackgroundResult name whose file is missing is replaced by the
                // BackgroundImage file in the next step.
                bgPath = string.Format("{0}\\Schema\\Images\\Background\\{1}", Application.StartupPath, BackgroundResult != null && !string.IsNullOrEmpty(BackgroundResult.Name) ? BackgroundResult.Name : BackgroundImage.Name);
                if (!File.Exists(bgPath))
                {
                    bgPath = string.Format("{0}\\Schema\\Images\\Background\\{1}", Application.StartupPath, BackgroundImage.Name);
                }
            }
            else
            {
                bgPath = string.Format("{0}\\Schema\\Images\\Background\\{1}", Application.StartupPath, BackgroundImage.Name);
            }
            // If even the chosen file does not exist, the whole width × height is filled solid red
            // instead of drawing an image, and nothing else is done here.
            if (!File.Exists(bgPath))
            {
                Global.Controller.FillRectangle(Color.Red, new RectangleF(0, 0, width, height));
                return;
            }
            RectangleF rectDest = new RectangleF(0, 0, width, height);
            Global.Controller.DrawImage(bgPath, rectDest);

        }


        /// <summary>
        /// 绘制自定义图片，例如底部的五角星图片
        /// </summary>
        /// <param name="width"></param>
        /// <param name="height"></param>
        public void DrawCustomImage(float width, float height)
        {
            if (CustomImage == null)
            {
                return;
            }
            if (CustomImage.Layout == null)
            {
                return;
            }

            //绘制可拖拽虚线矩形
            CustomImage.Layout.DrawDragGraphics(Global.Controller);

            if (CustomImage.Image == null)
            {
                return;
            }
            // In design mode a placeholder caption is drawn first, so when the image exists and is
            // shown it paints over the caption.
            if (Global.uiManager.IsDesignMode)
            {
                string strText = "此处显示自定义图片";
                Global.Controller.DrawText(strText, Global.CurSchema.SystemDefaultFont, (RectangleF)CustomImage.Layout.RectOccupy);
            }
            string criPath = string.Format("{0}\\Schema\\Images\\Custom\\{1}", BaseGlobal.RootPath, CustomImage.Image.Name);
            if (!File.Exists(criPath))
            {
                return;
            }

            // As with the logo, IsShow controls only the image; the outline and the design-mode
            // caption are drawn regardless.
            if (CustomImage.Layout.IsShow)
            {
                Global.Controller.DrawImage(criPath, (RectangleF)CustomImage.Layout.RectOccupy);
            }
        }



        /// <summary>
        /// 绘制拖动对象 比如在设计窗口中可以拖动的区域
        /// </summary>
        /// <param name="ptMouse">鼠标当前位置</param>
        public void DrawDragObject(Point ptMouse)
        {
            // Drag guides belong only to the designer; on the live screen this returns at once.
            if (!Global.uiManager.IsDesignMode)
            {
                return;
            }
            if (CurDragObject == null)
            {
                return;
            }
            // A drag that was armed becomes active on the next frame drawn. IsPreDrag is not
            // cleared here, so the flag is set again on every frame while it stays armed.
            if (CurDragObject.IsPreDrag)
            {
                CurDragObject.IsDraging = true;
            }
            if (CurDragObject.IsDraging)
            {
                CurDragObject.DrawDragLines(Global.Controller);
            }
        }
        #region + 图片的加载，本方案采用预加载技术，仅加载一次图片 +
        /// <summary>
        /// 每当设计界面被打开时，都应该重新装载图片，以应付可能的变更
        /// </summary>
        public void Reset()
        {
            // Releases the subtitle background image and the cached scroll and prize images, and
            // leaves their fields null.
            ResetSubTitleBackground();
            ResetScrollInMain();
        }
        public void ResetSubTitleBackground()
        {
            // The Image is disposed before the reference is dropped because it holds native GDI+
            // handles, which the garbage collector would otherwise release only at some later
            // point.
            if (_imgSubTitleBackground != null)
            {
                _imgSubTitleBackground.Dispose();
            }
            // Setting the field to null after disposing makes repeated calls harmless, because the
            // null check above then skips the second Dispose.
            _imgSubTitleBackground = null;

        }
        public void ResetScrollInMain()
        {
            if (_imgScrollInMain != null)
            {
                _imgScrollInMain.Dispose();
            }
            _imgScrollInMain = null;

            // The prize bitmap is released together with the scroll image, so one call clears both
            // caches.
            if (_bmpPrize != null)
            {
                _bmpPrize.Dispose();
            }
            _bmpPrize = null;
        }
        /// <summary>
        /// Does the same image cleanup as Reset, then rebuilds the final results scene from the
        /// stored results through ResetResult(true), which also raises eventUI.
        /// </summary>
        public void clear_resource()
        {
            ResetSubTitleBackground();
            ResetScrollInMain();
            ResetResult(true);
        }
        #endregion


        #region + 绘制标题 +
        /// <summary>
        /// 绘制标题
        /// </summary>
        /// <param name="width">方案主窗口客户区的宽度</param>
        /// <param name="height">方案主窗口客户区的高度</param>
        public void DrawTitle(float width, float height)
        {
            // Both outlines are drawn before any visibility test, so a hidden title or subtitle
            // can still be found and dragged in the designer.
            Title.Layout.DrawDragGraphics(Global.Controller);
            SubTitle.Layout.DrawDragGraphics(Global.Controller);
            if (Title.Layout.IsShow & !string.IsNullOrEmpty(Title.Caption))
            {
                Global.Controller.DrawText(Title.Caption, Title.Font, (RectangleF)Title.Layout.RectOccupy);
            }
            if (SubTitle.Layout.IsShow && !string.IsNullOrEmpty(SubTitle.Caption))
            {
                // A scrolling subtitle goes through Marquee under the key SubTitle and uses
                // RectOwn, while the static one uses RectOccupy. _xSubTitle is passed by ref, so
                // the scroll offset carries over from frame to frame.
                if (SubTitle.IsScroll)
                {
                    Global.Controller.Marquee("SubTitle", SubTitle.Layout.RectOwn, SubTitle.Caption, Global.CurSchema.ResultScrollSpeed + 1, ref _xSubTitle, SubTitle.Font);
                }
                else
                {
                    Global.Controller.DrawText(SubTitle.Caption, SubTitle.Font, (RectangleF)SubTitle.Layout.RectOccupy);
                }
            }}
        #endregion


        private Image _imgSubTitleBackground;
        /// <summary>
        /// Horizontal marquee offset of the subtitle. It starts at 0 and is updated by Marquee on
        /// every frame while the subtitle scrolls.
        /// </summary>
        public float _xSubTitle = 0;

        #region + 绘制奖项标题 +
        /// <summary>
        /// 绘制奖项标题
        /// </summary>
        private void DrawLuckyItemTitle()
        {
            // Builds the item caption from up to five parts joined by spaces: title, prize name,
            // count, group or make-up marker, and rank range. With no current item outside design
            // mode the text stays empty, and the empty string is still drawn.
            string strText = "";
            // The design-mode placeholder survives only when no item is current, because a current
            // item overwrites strText below.
            if (Global.uiManager.IsDesignMode)
            {
                LuckyItemTitle.Layout.DrawDragGraphics(Global.Controller);
                strText = "此处显示奖项标题";
            }
            // When hidden, no text is drawn, although in design mode the outline above has already
            // been drawn.
            if (!LuckyItemTitle.Layout.IsShow)
            {
                return;
            }
            if (CurrentLuckyItem != null)
            {
                strText = CurrentLuckyItem.Title.Caption;
                if (!string.IsNullOrEmpty(CurrentLuckyItem.PrizeName))
                {
                    strText = strText + " " + CurrentLuckyItem.PrizeName;
                }
                // When the current batch is the whole quota, only the total is shown, and only if
                // either count flag is set. For example, 10 of 10 gives the count 10 followed by
                // the unit.
                if (CurrentLuckyItem.CurLuckyCount == CurrentLuckyItem.LuckyCount)
                {
                    if (Global.CurSchema.LuckyItemTitle.IsShowTotalCount || Global.CurSchema.LuckyItemTitle.IsShowCurCount)
                    {
                        strText = strText + " " + string.Format("{0}{1}", CurrentLuckyItem.LuckyCount, Global.CurSchema.LuckyItemUnit);
                    }
                }
                else
                {
                    if (Global.CurSchema.LuckyItemTitle.IsShowCurCount && Global.CurSchema.LuckyItemTitle.IsShowTotalCount)
                    {
                        // With both flags set, the current batch count is shown over the total
                        // with the unit after each number. For example, CurLuckyCount 3 and
                        // LuckyCount 10 render as 3, unit, a slash and total marker, 10, unit.
                        strText = strText + " " + string.Format("{0}{2}/总{1}{2}", (CurrentLuckyItem.CurLuckyCount), CurrentLuckyItem.LuckyCount, Global.CurSchema.LuckyItemUnit);
                    }
                    else if (Global.CurSchema.LuckyItemTitle.IsShowTotalCount)
                    {
                        strText = strText + " " + string.Format("{0}{1}", CurrentLuckyItem.LuckyCount, Global.CurSchema.LuckyItemUnit);
                    }
                    else if (Global.CurSchema.LuckyItemTitle.IsShowCurCount)
                    {
                        strText = strText + " " + string.Format("{0}{1}", CurrentLuckyItem.CurLuckyCount, Global.CurSchema.LuckyItemUnit);
                    }
                }
                // Group part: a make-up draw gets its own suffix. Otherwise the 1-based
                // CurGroupIndex with GroupUnit is added, and only when the item has more than one
                // winner in total.
                if (Global.CurSchema.LuckyItemTitle.IsShowGroupName)
                {
                    int cur_gindex = Global.CurSchema.CurrentLuckyItem.CurGroupIndex;
                    if (CurrentLuckyItem.IsAppendMode)
                    {
                        //补抽
                        strText += " - 补抽";
                    }
                    else if (Global.CurSchema.CurrentLuckyItem.LuckyCount > 1)
                    {
                        string group_cur_index = string.Format("第{0}{1}", cur_gindex, Global.CurSchema.GroupUnit);
                        strText = strText + " " + group_cur_index;
                    }
                }
                // Range part: shows which ranks the current batch covers. Here lower is the number
                // of winners drawn before this batch and step is the size of the batch.
                if (Global.CurSchema.LuckyItemTitle.IsShowRangeIndex)
                {
                    string range = "";
                    if (CurrentLuckyItem.IsAppendMode)
                    {
                        //补抽不显示编号
                        range = "";
                    }
                    else if (CurrentLuckyItem.LuckyCount == 1)
                    {
                        range = "";
                    }
                    else
                    {
                        int lower = 0;
                        int step = CurrentLuckyItem.CurLuckyCount;
                        //cur_batch_index在 单组时为 1 总组数大于1时 从1-->总组数
                        if ((CurrentLuckyItem.cur_batch_index - 1) > 0 && (CurrentLuckyItem.cur_batch_index - 1 < CurrentLuckyItem.Groups.Count))
                        {
                            for (int i = 0; i < (CurrentLuckyItem.cur_batch_index - 1); i++)
                            {
                                lower += CurrentLuckyItem.Groups[i];
                            }

                        }
                        else if (CurrentLuckyItem.cur_batch_index > CurrentLuckyItem.Groups.Count - 1)
                        {
                            lower = CurrentLuckyItem.LuckyCount - CurrentLuckyItem.CurLuckyCount;
                        }
                        else
                        {
                            lower = 0;
                        }
                        // A one-winner batch shows a single rank, e.g. lower 4 gives 5 followed by
                        // the unit, instead of the range 5-5.
                        if (step == 1)
                        {
                            range = string.Format("{0}{1}", (lower + 1), Global.CurSchema.LuckyItemUnit);
                        }
                        else
                        {
                            range = string.Format("{0}-{1}{2}", (lower + 1), lower + step, Global.CurSchema.LuckyItemUnit);
                        }
                    }
                    strText = strText + " " + range;
                }
            }

            Global.Controller.DrawText(strText, Global.CurSchema.LuckyItemTitle.Font, (RectangleF)LuckyItemTitle.Layout.RectOccupy);
        }
        #endregion

        #region + 绘制奖品图片 +
        /// <summary>
        /// 绘制奖品图片
        /// </summary>
        private void DrawLuckyItemImage()
        {
            // Called only from DrawScrollArea inside its CurrentLuckyItem != null branch, so the
            // current item is always set here. The outline and the design caption come before the
            // IsShow test.
            PrizeImage.Layout.DrawDragGraphics(Global.Controller);
            if (Global.uiManager.IsDesignMode)
            {
                string strText = "此处显示奖品图片";
                Global.Controller.DrawText(strText, Global.CurSchema.SystemDefaultFont, (RectangleF)PrizeImage.Layout.RectOccupy);
            }
            if (!PrizeImage.Layout.IsShow)
            {
                return;
            }
            // The key depends only on the image name, so items whose images share a name produce
            // the same key. The path points to the Items folder under BaseGlobal.RootPath.
            string key = string.Format("LuckyItem.Bitmp.{0}", CurrentLuckyItem.Image.Name);
            string path = string.Format("{0}\\Schema\\Images\\Items\\{1}", BaseGlobal.RootPath, CurrentLuckyItem.Image.Name);
            Global.Controller.DrawImageByKey(key, (RectangleF)PrizeImage.Layout.RectOccupy, path);
        }
        #endregion

        #region + 绘制滚动区域 +
        /// <summary>
        /// 绘制滚动区域
        /// </summary>
        private void DrawScrollArea()
        {
            // In design mode a placeholder is centred in the area. When the current item has names
            // to show, the placeholder becomes a single space, so the text disappears but the
            // outline stays.
            string strText = "";
            Rectangle rect = new Rectangle();
            if (Global.uiManager.IsDesignMode)
            {
                ScrollArea.Layout.DrawDragGraphics(Global.Controller);
                strText = "此处显示滚动名单";
                if (CurrentLuckyItem != null)
                {
                    if (CurrentLuckyItem.GetShowNames().Count > 0)
                    {
                        strText = " ";//前提判断 为空名单时显示测试文字
                    }
                }
                Size sizeText = Global.Controller.MeasureString(ScrollArea.Font, strText);
                // Centres the measured text in RectOccupy. For example, Left 100, Width 800 and
                // text 200 wide give x = 400 + 100 − 100 = 400. The rectangle keeps the full
                // area's width and height from that point.
                rect = new Rectangle(ScrollArea.Layout.RectOccupy.Width / 2 + ScrollArea.Layout.RectOccupy.Left - sizeText.Width / 2, ScrollArea.Layout.RectOccupy.Top + ScrollArea.Layout.RectOccupy.Height / 2 - sizeText.Height / 2, ScrollArea.Layout.RectOccupy.Width, ScrollArea.Layout.RectOccupy.Height);
                if (ScrollArea.Layout.IsShow)
                {
                    Global.Controller.DrawText(strText, ScrollArea.Font, (RectangleF)rect);
                }
            }
            // Running or Stop: the item draws its own scrolling names, and the prize image is
            // drawn over them only when LIShowType is Always. Plan shows just the prize image.
            // Other statuses draw nothing here.
            if (CurrentLuckyItem != null)
            {
                //当前奖项正滚动或停止时 绘制滚动名单 否则绘制奖品图片
                if (CurrentLuckyItem.Status == LuckyRunStatus.Running || CurrentLuckyItem.Status == LuckyRunStatus.Stop)
                {
                    CurrentLuckyItem.ShowScroll();
                    if (CurrentLuckyItem.LIShowType == LIShowType.Always)
                    {
                        DrawLuckyItemImage();
                    }
                }
                else if (CurrentLuckyItem.Status == LuckyRunStatus.Plan)
                {
                    DrawLuckyItemImage();
                }
            }
            else
            {
                //显示State界面的全局奖品图片
                if (BaseLib.BLL.Setting.get_setting_value("IsAutoShowPrize") == "1")
                    DrawPrize();
            }
        }
        /// <summary>
        /// 把奖品画到滚动区域
        /// </summary>
        private void DrawPrize()
        {
            // Delegates to the controller, which receives the whole ScrollArea object rather than
            // just a rectangle.
            Global.Controller.DrawPrizeInRect(Global.schemaManager.PrizeScene, ScrollArea);
        }
        #endregion

        #region + 绘制中奖区. +

        /// <summary>
        /// Cached prize bitmap. ResetScrollInMain disposes it and sets it to null.
        /// </summary>
        private Bitmap _bmpPrize;
        private void DrawResultArea()
        {
            // In design mode, a hidden area returns before the real draw as well. Outside design
            // mode, IsShow alone decides whether the live results are drawn.
            Rectangle rect;
            if (Global.uiManager.IsDesignMode)
            {
                ResultArea.Layout.DrawDragGraphics(Global.Controller);
                if (!ResultArea.Layout.IsShow)
                {
                    return;
                }
                string strText = "";
                // The placeholder appears only while there are no results. After that a single
                // space keeps the measurement without visible text.
                if (Global.schemaManager.Results.Count == 0)
                {
                    strText = "此处显示中奖名单";
                }
                else
                {
                    strText = " ";
                }
                Size sizeText = Global.Controller.MeasureString(ResultArea.NameFont, strText);
                // The text starts at RectOccupy.Left and is centred vertically on RectOwn, not on
                // RectOccupy.
                rect = new Rectangle(ResultArea.Layout.RectOccupy.Left, ResultArea.Layout.RectOwn.Top + ResultArea.Layout.RectOwn.Height / 2 - sizeText.Height / 2, ResultArea.Layout.RectOccupy.Width, ResultArea.Layout.RectOccupy.Height);
                Global.Controller.DrawText(strText, ResultArea.NameFont, (RectangleF)rect);
            }
            if (ResultArea.Layout.IsShow)
            {
                // The live list renders NewResultScene with the mode string RightSide.
                // DrawResultInOver renders the same scene with an empty mode string.
                Global.Controller.DrawResultInRect(Global.schemaManager.NewResultScene,
                    ResultArea, "RightSide");
            }
        }
        #endregion

        /// <summary>
        /// 绘制时间
        /// </summary>
        private void DrawTime()
        {
            TimeArea.Layout.DrawDragGraphics(Global.Controller);
            if (TimeArea.Layout.IsShow)
            {
                // 24-hour local time, rebuilt on every frame, so the clock advances as often as
                // the screen is repainted.
                string text = DateTime.Now.ToString("HH:mm:ss");
                Global.Controller.DrawText(text, TimeArea.Font, (RectangleF)TimeArea.Layout.RectOccupy);
            }
        }

        /// <summary>
        /// 试用版提示，当前不绘制任何内容
        /// </summary>
        /// <param name="width"></param>
        /// <param name="height"></param>
        private void DrawTrial(float width, float height)
        {
        }

        /// <summary>
        /// 基于客户端尺寸、字体尺寸、模板尺寸的命中测试
        /// 用于从设计界面中获取可拖动的对象，被测试区域必须在UI管理器中可查询得到
        /// </summary>
        /// <param name="pos"></param>
        /// <returns></returns>
        public LuckyLayout GetActiveDragObject(Point pos)
        {
            // The screen point is made relative to the canvas: the screen under the pointer in
            // full screen, the window's client area otherwise. All layout rectangles are in canvas
            // coordinates; the area hit keeps the origin so its drag works in screen points.
            Point origin = Global.schemaManager.IsFullScreen ? Screen.FromPoint(pos).Bounds.Location : Point.Truncate(Global.schemaManager.Bounds.Location);
            // Example: a window whose bounds start at (200,100) and a pointer at screen point
            // (450,300) give the canvas point (250,200) for hit testing.
            LuckyLayout ll = HitDragObject(new Point(pos.X - origin.X, pos.Y - origin.Y));
            if (ll != null)
            {
                ll.BasePointDesktop = origin;
            }
            return ll;
        }

        /// <summary>
        /// Clears IsActive on every area first. Nothing in this method sets it again, so after a
        /// test none of these layouts is marked active.
        /// </summary>
        private LuckyLayout HitDragObject(Point pos)
        {
            Global.CurSchema.Title.Layout.IsActive = false;
            Global.CurSchema.SubTitle.Layout.IsActive = false;
            Global.CurSchema.TimeArea.Layout.IsActive = false;
            Global.CurSchema.ResultInOverArea.Layout.IsActive = false;
            Global.CurSchema.LuckyItemTitle.Layout.IsActive = false;
            Global.CurSchema.Button.Layout.IsActive = false;
            Global.CurSchema.ScrollArea.Layout.IsActive = false;
            Global.CurSchema.ResultArea.Layout.IsActive = false;
            Global.CurSchema.CustomImage.Layout.IsActive = false;
            Global.CurSchema.Logo.Layout.IsActive = false;
            Global.CurSchema.PrizeImage.Layout.IsActive = false;
            // The order of tests sets priority where areas overlap. Titles, clock, custom image
            // and logo win over the state-specific areas, and the first match is returned.
            if (Global.CurSchema.Title.Layout.IsIn(pos, 1))
            {
                return Global.CurSchema.Title.Layout;
            }
            if (Global.CurSchema.SubTitle.Layout.IsIn(pos, 1))
            {
                return Global.CurSchema.SubTitle.Layout;
            }
            if (Global.CurSchema.TimeArea.Layout.IsIn(pos, 1))
            {
                return Global.CurSchema.TimeArea.Layout;
            }
            if (Global.CurSchema.CustomImage.Layout.IsIn(pos, 1))
            {
                return Global.CurSchema.CustomImage.Layout;
            }
            if (Global.CurSchema.Logo.Layout.IsIn(pos, 1))
            {
                return Global.CurSchema.Logo.Layout;
            }
            //前提判断 是否为滚动界面
            if (Global.schemaManager.IsShowResult)
            {
                if (Global.CurSchema.ResultInOverArea.Layout.IsIn(pos, 1))
                {
                    return Global.CurSchema.ResultInOverArea.Layout;
                }
            }
            else
            {
                if (Global.CurSchema.LuckyItemTitle.Layout.IsIn(pos, 1))
                {
                    return Global.CurSchema.LuckyItemTitle.Layout;
                }
                if (Global.CurSchema.Button.Layout.IsIn(pos, 1))
                {
                    return Global.CurSchema.Button.Layout;
                }
                // PrizeImage is tested before ScrollArea. AutoLuckyScrollArea centres the prize
                // image inside the scroll area, so where they overlap the picture is picked.
                if (Global.CurSchema.PrizeImage.Layout.IsIn(pos, 1))
                {
                    return Global.CurSchema.PrizeImage.Layout;
                }
                if (Global.CurSchema.ScrollArea.Layout.IsIn(pos, 1))
                {
                    return Global.CurSchema.ScrollArea.Layout;
                }
                if (Global.CurSchema.ResultArea.Layout.IsIn(pos, 1))
                {
                    return Global.CurSchema.ResultArea.Layout;
                }
            }
            return null;
        }

        /// <summary>
        /// 基于客户端尺寸、字体尺寸、模板尺寸的命中测试 返回整体可拖动的区域
        /// 用于判断鼠标指针此时是箭头还是拖动图标
        /// </summary>
        /// <param name="pos"></param>
        /// <returns></returns>
        public DragType GetDragType(Point pos)
        {
            // pos is a screen point; the area is picked as a press would pick it.
            LuckyLayout ll = GetActiveDragObject(pos);
            // The 5-pixel margin is the border tolerance passed to the layout's own edge test. No
            // area under the point yields Out.
            return ll == null ? DragType.Out : ll.GetDragType(pos, 5);
        }

        /// <summary>
        /// 是否位于UI中的任一可拖动对象
        /// </summary>
        /// <param name="pt">当前测试点</param>
        /// <returns></returns>
        public bool IsInDragObject(Point pt)
        {
            // Unlike HitDragObject, this ignores IsShowResult and tests a fixed list of areas
            // through is_in. It stops at the first area that contains the point.
            return IsInButton(pt) || IsInLuckyItemImage(pt) || IsInLuckyItemTitle(pt) || IsInResultArea(pt) || IsInScrollArea(pt) || IsInSubTitle(pt) || IsInTimeArea(pt) || IsInTitle(pt) || IsInCustomImage(pt);
        }
        /// <summary>
        /// 测试是否位于奖项标题
        /// </summary>
        /// <param name="pt"></param>
        /// <returns></returns>
        public bool IsInLuckyItemTitle(Point pt)
        {
            return is_in(pt, LuckyItemTitle.Layout);
        }

        public bool IsInLuckyItemImage(Point pt)
        {
            return is_in(pt, PrizeImage.Layout);
        }

        /// <summary>
        /// 测试是否位于滚动名单区域
        /// </summary>
        /// <param name="pt"></param>
        /// <returns></returns>
        public bool IsInScrollArea(Point pt)
        {
            return is_in(pt, ScrollArea.Layout);
        }
        /// <summary>
        /// 测试是否位于中奖区域
        /// </summary>
        /// <param name="pt"></param>
        /// <returns></returns>
        public bool IsInResultArea(Point pt)
        {
            return is_in(pt, ResultArea.Layout);
        }

        /// <summary>
        /// 测试是否位于抽奖结束后的结果区域
        /// </summary>
        /// <param name="pt"></param>
        /// <returns></returns>
        public bool IsInResultInOverArea(Point pt)
        {
            return is_in(pt, ResultInOverArea.Layout);
        }


        /// <summary>
        /// 测试是否位于时间区域
        /// </summary>
        /// <param name="pt"></param>
        /// <returns></returns>
        public bool IsInTimeArea(Point pt)
        {
            return is_in(pt, TimeArea.Layout);
        }

        public bool IsInLogo(Point pt)
        {
            return is_in(pt, Logo.Layout);
        }

        /// <summary>
        /// 测试是否位于自定义图片区域
        /// </summary>
        /// <param name="pt"></param>
        /// <returns></returns>
        public bool IsInCustomImage(Point pt)
        {
            return is_in(pt, CustomImage.Layout);
        }
        /// <summary>
        /// 绘制按钮 这里有许多采用系统默认版本的代码 例如布局、外部图片路径、图片逆序开启与否
        /// </summary>
        /// <param name="width"></param>
        /// <param name="height"></param>
        public void DrawButton(float width, float height)
        {
            // The result view has no button to press, so nothing is drawn, not even the outline.
            if (Global.schemaManager.IsShowResult)
            {
                return;
            }
            // The outline is drawn outside the try block and before the IsShow test, so a hidden
            // button can still be dragged in the designer.
            Button.Layout.DrawDragGraphics(Global.Controller);
            try
            {
                if (!Button.Layout.IsShow)
                {
                    return;
                }
                // Despite its name, bMouseClick means hover: the pointer lying over the button
                // selects the -hover image variant.
                bool bMouseClick = false;

                Point pos = Global.uiManager.MousePoint;
                // MousePoint is a screen point. It is made canvas-relative the same way
                // GetActiveDragObject does it: against the screen under the pointer in full
                // screen, and against the window bounds otherwise.
                if (Global.schemaManager.IsFullScreen)
                {
                    Screen screen = Screen.FromPoint(pos);
                    pos.X = pos.X - screen.Bounds.X;
                    pos.Y = pos.Y - screen.Bounds.Y;
                }
                else
                {
                    pos.X = pos.X - (int)Global.schemaManager.Bounds.Left;
                    pos.Y = pos.Y - (int)Global.schemaManager.Bounds.Top;
                }
                // The comparisons are strict, so a pointer exactly on an edge is not a hover. The
                // test uses RectOwn, while the image is drawn into RectOccupy.
                if (pos.X < Button.Layout.RectOwn.Right)
                    if (pos.X > Button.Layout.RectOwn.Left)
                        if (pos.Y > Button.Layout.RectOwn.Top)
                            if (pos.Y < Button.Layout.RectOwn.Bottom)
                                bMouseClick = true;

                // The image file is the folder plus the state name, optionally with -hover, plus
                // .png; e.g. a hovered Plan button loads Start-hover.png. The key is Buton.Bitmp.
                // plus the same state name and does not include the folder.
                string uniKey = "";
                string folderPath = string.Format("{0}\\Schema\\Images\\Button\\{1}", BaseGlobal.RootPath, Button.FolderName);
                // No current item shows Launch. Plan maps to Start, Running to Stop, and Stop to
                // Next, or to Result after the last item. Any other status draws no button image.
                if (CurrentLuckyItem == null)
                {
                    string sFlag = "Launch" + (bMouseClick ? "-hover" : "");
                    uniKey = string.Format("Buton.Bitmp.{0}", sFlag);
                    string path = string.Format("{0}\\{1}.png", folderPath, sFlag);
                    Global.uiManager.Controller.DrawImageByKey(uniKey, (RectangleF)Button.Layout.RectOccupy, path);
                }
                else
                {
                    switch (CurrentLuckyItem.Status)
                    {
                        case LuckyRunStatus.Plan:
                            string sFlag = "Start" + (bMouseClick ? "-hover" : "");
                            uniKey = string.Format("Buton.Bitmp.{0}", sFlag);
                            string path = string.Format("{0}\\{1}.png", folderPath, sFlag);
                            Global.uiManager.Controller.DrawImageByKey(uniKey, (RectangleF)Button.Layout.RectOccupy, path);
                            break;
                        case LuckyRunStatus.Running:
                            string stopKey = "Stop" + (bMouseClick ? "-hover" : "");
                            uniKey = string.Format("Buton.Bitmp.{0}", stopKey);
                            string stopPath = string.Format("{0}\\{1}.png", folderPath, stopKey);
                            Global.uiManager.Controller.DrawImageByKey(uniKey, (RectangleF)Button.Layout.RectOccupy, stopPath);
                            // Suspense items also get a one-line hint 50 pixels above the button's
                            // top, spanning the full canvas width and as tall as the button.
                            if (Global.CurSchema.CurrentLuckyItem.XNType == LuckyItem.XuanNianType.Yes)
                            {
                                string xuanniantext = "本奖项为悬念抽奖，按 c 依次揭晓悬念，按停止直接出结果";
                                Rectangle rec_tip = new Rectangle(0, Global.CurSchema.Button.Layout.RectOwn.Top - 50, (int)width, Global.CurSchema.Button.Layout.RectOwn.Height);
                                Global.uiManager.Controller.DrawText(xuanniantext, Global.schemaManager.lfTip, rec_tip);
                            }
                            break;
                        case LuckyRunStatus.Stop:
                            // HasNextLuckyItem decides whether pressing now moves to another item
                            // or leads to the results screen.
                            if (Global.schemaManager.HasNextLuckyItem())
                            {
                                string nextKey = "Next" + (bMouseClick ? "-hover" : "");
                                uniKey = string.Format("Buton.Bitmp.{0}", nextKey);
                                string nextPath = string.Format("{0}\\{1}.png", folderPath, nextKey);
                                Global.uiManager.Controller.DrawImageByKey(uniKey, (RectangleF)Button.Layout.RectOccupy, nextPath);
                            }
                            else
                            {
                                string resultKey = "Result" + (bMouseClick ? "-hover" : "");
                                uniKey = string.Format("Buton.Bitmp.{0}", resultKey);
                                string resultPath = string.Format("{0}\\{1}.png", folderPath, resultKey);
                                Global.uiManager.Controller.DrawImageByKey(uniKey, (RectangleF)Button.Layout.RectOccupy, resultPath);
                            }
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any drawing error is logged and swallowed, so it ends only this button's drawing
                // for the current frame.
                Log.OutputException(ex);
            }
        }


        #region +ResultDesign +
        /// <summary>
        /// 设计UI界面相应
        /// </summary>
        /// <param name="cmd"></param>
        /// <returns></returns>
        public delegate object Handler(string cmd);
        /// <summary>
        /// 处理UI界面的响应
        /// </summary>
        public event Handler eventUI;

        /// <summary>
        /// Rebuilds the final results scene. It optionally reloads ShowResults from the stored
        /// Results, then resets the scene, then tells subscribers with the command string
        /// settting.changed.
        /// </summary>
        public void ResetResult(bool isAutoLoadResult = true)
        {
            if (isAutoLoadResult)
            {
                // Clearing before AddRange keeps repeated calls from duplicating entries;
                // restore_from_cache relies on this when BeginLucky calls it right after.
                Global.schemaManager.NewResultScene.ShowResults.Clear();
                Global.schemaManager.NewResultScene.ShowResults.AddRange(Global.schemaManager.Results);
            }
            // reset runs after the list is refreshed, so the scene starts over with the current
            // entries.
            Global.schemaManager.NewResultScene.reset();
            // The event is optional; with no subscriber only the scene is rebuilt.
            if (eventUI != null)
            {
                eventUI("settting.changed");
            }
        }
        /// <summary>
        /// Cached image released, together with the prize bitmap, by ResetScrollInMain.
        /// </summary>
        private Image _imgScrollInMain;
        public void DrawResultInOver(float srcWidth, float srcHeight)
        {
            // No scene means nothing to draw in either mode, not even the design outline.
            if (Global.schemaManager.NewResultScene == null)
            {
                return;
            }
            if (Global.uiManager.IsDesignMode)
            {
                ResultInOverArea.Layout.DrawDragGraphics(Global.Controller);
                if (!ResultInOverArea.Layout.IsShow)
                {
                    return;
                }
                // The placeholder is shown until the scene has results. It is centred horizontally
                // on RectOccupy and vertically on RectOwn.
                string strText = "此处显示滚动名单";
                if (Global.schemaManager.NewResultScene.ShowResults.Count > 0)
                {
                    strText = " ";
                }
                Size sizeText = Global.Controller.MeasureString(ResultInOverArea.NameFont, strText);
                Rectangle rect = new Rectangle(ResultInOverArea.Layout.RectOccupy.Left + ResultInOverArea.Layout.RectOccupy.Width / 2 - sizeText.Width / 2, ResultInOverArea.Layout.RectOwn.Top + ResultInOverArea.Layout.RectOwn.Height / 2 - sizeText.Height / 2, ResultInOverArea.Layout.RectOccupy.Width, ResultInOverArea.Layout.RectOccupy.Height);
                Global.uiManager.Controller.DrawText(strText, ResultInOverArea.NameFont, (RectangleF)rect);
            }
            if (ResultInOverArea.Layout.IsShow)
            {
                // An empty result list draws nothing, so the live screen shows only the background
                // and titles there.
                if (Global.schemaManager.NewResultScene.ShowResults.Count == 0)
                {
                    return;
                }
                Global.Controller.DrawResultInRect(Global.schemaManager.NewResultScene,
                    ResultInOverArea, "");
            }}

        /// <summary>
        /// 把中奖信息画到指定的区域
        /// </summary>
        /// <param name="controller">绘图控制器</param>
        /// <param name="scene">中奖结果场景</param>
        /// <param name="resultArea">绘图的区域</param>
        public void DrawResultInRect(UIController controller, NewResultScene scene, BaseLib.LuckyResultArea resultArea)
        {
            // A zero or negative width or height returns before the scene is touched.
            Rectangle rect = resultArea.Layout.RectOccupy;
            if (rect.Width <= 0)
            {
                return;
            }
            if (rect.Height <= 0)
            {
                return;
            }
            // The scene's resultArea is replaced on each call, so it keeps the last area it was
            // drawn into; the render call below reads it from there.
            scene.resultArea = resultArea;
            scene.render(controller.GetRenderTarget(), rect, controller, null);
            return;
        }

        private void DrawResultIsScrollInMain(float width, float height)
        {
            if (Global.schemaManager.Results.Count > 0)
            {
                string strText = "";
                foreach (LuckyResult result in Global.schemaManager.Results)
                {
                    if (result.LuckyMans.Count == 0)
                    {
                        continue;
                    }
                    strText += string.Format("{0}:", result.LuckyItem.Title.Caption);
                    foreach (Goal man in result.LuckyMans)
                    {
                        strText = strText + man.ShowName + " ";
                    }
                }

                Font font = new Font(ResultScrollFont.Family, ResultScrollFont.Size, ResultScrollFont.Style);
                SizeF sizeText = UITools.MeasureString(font, strText);
                font.Dispose();
                int rectWidth = (int)(width * 0.9);
                float rectHeight = height - sizeText.Height;
                float rectLeft = 0;
                rectLeft = width / 2 - rectWidth / 2;
                RectangleF rect = new RectangleF(rectLeft, rectHeight, rectWidth, sizeText.Height);
                Global.Controller.DrawResultInRect(Global.schemaManager.CurResultScene, ResultInOverArea, "");
            }
        }
        #endregion


        /// <summary>
        /// Runs inside the WaitForm. It clears existing goals, orders a copy of the items so the
        /// most constrained ones are prepared first, then makes up to 30 passes calling
        /// pre_generate_goal_names on each unfinished item. If an item fails, the prepared goals
        /// are cleared and the pass is retried.
        /// </summary>
        private object CallbackFunction_TestInnerFix(WaitForm form)
        {
            BLL.Goal.clear();
            // max is both the attempt limit and the progress bar range, so the bar advances one
            // step per failed pass.
            int max = 30;
            form.progress.Max = max;
            // A copy is sorted, so the schema's own LuckyItems order is untouched; the local name
            // hides the property inside this method.
            List<LuckyItem> LuckyItems = new List<LuckyItem>();
            LuckyItems.AddRange(Global.CurSchema.LuckyItems);
            // The reversal happens before the sort, so the comparer decides the final order. It
            // can only affect items the comparer ranks as equal.
            if (Global.CurSchema.IsDescOrder)
            {
                LuckyItems.Reverse();
            }
            // Ranks items in ascending order by the number of Fix rules, then Range rules, then
            // Black rules, then QuotaIsUsed. All six lists are queried by item caption on every
            // comparison, not once per item.
            LuckyItems.Sort(delegate (LuckyItem a, LuckyItem b)
            {
                List<CheatMan> a_cheat_fix = BLL.CheatMan.query_by_number(a.Title.Caption, CheatType.Fix);
                List<CheatMan> a_cheat_range = BLL.CheatMan.query_by_number(a.Title.Caption, CheatType.Range);
                List<CheatMan> a_cheat_black = BLL.CheatMan.query_by_number(a.Title.Caption, CheatType.Black);
                List<CheatMan> b_cheat_fix = BLL.CheatMan.query_by_number(b.Title.Caption, CheatType.Fix);
                List<CheatMan> b_cheat_range = BLL.CheatMan.query_by_number(b.Title.Caption, CheatType.Range);
                List<CheatMan> b_cheat_black = BLL.CheatMan.query_by_number(b.Title.Caption, CheatType.Black);

                int fix_result = a_cheat_fix.Count.CompareTo(b_cheat_fix.Count);
                int range_result = a_cheat_range.Count.CompareTo(b_cheat_range.Count);
                int black_result = a_cheat_black.Count.CompareTo(b_cheat_black.Count);
                int time_result = a.QuotaIsUsed.CompareTo(b.QuotaIsUsed);
                if (fix_result == 0)
                {
                    if (range_result == 0)
                    {
                        if (black_result == 0)
                        {
                            if (time_result == 0)
                            {
                                return 0;
                            }
                            return time_result;
                        }
                        return black_result;
                    }
                    return range_result;
                }
                return fix_result;
            });
            // Reversing the ascending result puts the most constrained items first. For example,
            // Fix counts 0, 2 and 1 end up in the order 2, 1, 0.
            LuckyItems.Reverse();
            bool is_finish_all_prepare = false;
            for (int i = 1; i <= max; i++)
            {
                form.progress.Message = string.Format("正在准备数据...");
                bool is_prepare_failed = false;
                int index = 1;
                foreach (LuckyItem item in LuckyItems)
                {
                    if (item.IsOver)
                    {
                        continue;
                    }
                    // Items that are over, or whose done plus prepared count already equals the
                    // quota, need no preparation in this pass.
                    if (item.DidCount + item.PrepareCount == item.LuckyCount)
                    {
                        continue;
                    }

                    Log.OutputInfo(string.Format("开始验证{0} {1}", item.Title.Caption, index));
                    // One failure abandons the pass at once, and the remaining items are not tried
                    // this time.
                    if (!item.pre_generate_goal_names())
                    {
                        is_prepare_failed = true;
                        break;
                    }
                    index++;
                }
                // A pass where every item succeeded ends the loop and fills the progress bar to
                // max.
                if (!is_prepare_failed)
                {
                    is_finish_all_prepare = true;
                    form.progress.Cur = max;
                    break;
                }
                // Before retrying, the prepared goals of every item are cleared by caption,
                // including items that succeeded, so the next pass starts from nothing.
                foreach (LuckyItem item in LuckyItems)
                {
                    BLL.Goal.clear_prepare(item.Title.Caption);
                }
                form.progress.Cur = i;
            }
            // The return value becomes form.OutputParam, which prepare_goals reads; the WaitForm
            // closes once it is stored.
            return is_finish_all_prepare;

        }

        /// <summary>
        /// 开奖前根据规则设置准备中奖名单 实际中奖名单生成工作交由LuckyItem类来实施
        /// </summary>
        /// <returns></returns>
        public bool prepare_goals()
        {

            // The form runs the callback and stays modal until it finishes. The bool the callback
            // returns decides the result.
            WaitForm form = new WaitForm();
            form.Begin(CallbackFunction_TestInnerFix);
            form.ShowDialog();
            form.Dispose();
            // The cast assumes the callback stored a bool in OutputParam;
            // CallbackFunction_TestInnerFix always returns one.
            if ((bool)form.OutputParam == false)
            {
                return false;
            }

            return true;

        }

        /// <summary>
        /// 开始抽奖 从缓存重启后，可以重用之前的部分抽奖数据
        /// </summary>
        public bool BeginLucky(Cache cache = null)
        {
            // Cache path: each schema item whose caption matches a cached item is re-initialised
            // and takes the cached status, winners and batch index. The cached results are
            // appended, then the current item and view are restored. None of the fresh-start
            // checks run on this path.
            if (cache != null && cache.LuckyItems.Count > 0)
            {
                foreach (LuckyItem cacheItem in cache.LuckyItems)
                {
                    foreach (LuckyItem item in this.LuckyItems)
                    {
                        if (cacheItem.Title.Caption == item.Title.Caption)
                        {
                            // Init runs first, then the cached status, winners and batch index are
                            // applied on top of the re-initialised item.
                            item.Init();
                            item.Status = cacheItem.Status;
                            item.Luckys.AddRange(cacheItem.Luckys);
                            item.cur_batch_index = cacheItem.cur_batch_index;

                        }
                    }
                }
                foreach (LuckyResult result in cache.Results)
                {
                    Global.schemaManager.Results.Add(result);
                }
                // restore_from_cache needs the copied statuses and winner counts, and ResetResult
                // then rebuilds the scene from the Results restored just above.
                restore_from_cache();

                ResetResult();
            }
            else
            {
                // Fresh start: each check below shows a message box and returns false on failure,
                // so the draw starts only when all of them pass.
                if (Obremex.LuckyDraw.BLL.LuckyName.get_all_count() == 0)
                {
                    System.Windows.Forms.MessageBox.Show("尚未指定抽奖名单，请在名单管理界面中进行设置");
                    return false;
                }
                if (Global.Instance.IsRunCheatMode)
                {
                    if (!BLL.CheatMan.check_range_success())
                    {
                        System.Windows.Forms.MessageBox.Show("抽奖范围有误，请重新设定");
                        return false;
                    }
                }
                // The result view is left before the items are re-initialised, so the next frame
                // draws the drawing view.
                Global.schemaManager.IsShowResult = false;
                //刷新奖品缓存 存在奖品无限个的情况下可能获取不到下一个中奖人的情况
                foreach (LuckyItem item in LuckyItems)
                {
                    item.Init();
                }
                //根据小数点位数的设置 将所有有资格的中奖名单计算出来，顺逆序在此处理
                List<LuckyName> Names = BLL.LuckyName.query_nogoal_names(true);
                // The suspense count is compared only with the length of the first eligible name's
                // ShowName. A suspense item whose count is larger stops the start.
                if (Names.Count > 0)
                {
                    foreach (LuckyItem li in LuckyItems)
                    {
                        if (li.XuanNianCount > Names[0].ShowName.Length && li.XNType == LuckyItem.XuanNianType.Yes)
                        {
                            // In the message, {2} is the suspense count and {1} is the name
                            // length.
                            System.Windows.Forms.MessageBox.Show(string.Format("奖项“{0}”的悬念次数（{2}）不能大于抽奖名单中字符长度（{1}），请重新设置抽奖方案",
                            li.Title.Caption, Names[0].ShowName.Length, li.XuanNianCount));
                            return false;
                        }
                    }
                }

                TaskManager.Instance.call_update_cache();

                // Only items that disallow repeat winners consume distinct people. For example,
                // quotas 3 and 5 without repeats plus 10 with repeats need 8 names.
                int total_count = 0;
                foreach (LuckyItem li in LuckyItems)
                {
                    if (!li.IsAllowRepeatGoal)
                        total_count += +(li.LuckyCount);
                }
                if (total_count > BLL.LuckyName.get_all_count())
                {
                    System.Windows.Forms.MessageBox.Show("总奖项数量不能大于抽奖人数");
                    return false;
                }

                // Pre-generation, the slowest step, runs last, after every other check has passed.
                if (!prepare_goals())
                {
                    System.Windows.Forms.MessageBox.Show("抽奖规则设定有误，请检查。如更换了新的电脑，请先授权。");
                    return false;
                }
            }

            return true;

        }

        /// <summary>
        /// Walks the items in draw order, reversed when IsDescOrder, to find where to resume. The
        /// first item with fewer winners than its quota becomes current and regenerates its show
        /// names; otherwise the first fully drawn item still in Stop becomes current.
        /// </summary>
        private void restore_from_cache()
        {
            List<LuckyItem> Items = new List<LuckyItem>();
            Items.AddRange(LuckyItems);
            if (IsDescOrder)
            {
                Items.Reverse();
            }
            bool is_all_over = true;
            bool is_all_wait = true;
            // The loop breaks at the resume item, so is_all_over and is_all_wait describe only the
            // items up to it. For example, A Over and full, then B in Plan with 0 winners: B
            // becomes current and is_all_over is false.
            foreach (LuckyItem item in Items)
            {
                if (item.Status != LuckyRunStatus.Plan)
                {
                    is_all_wait = false;
                }
                if (item.Status != LuckyRunStatus.Over)
                {
                    is_all_over = false;
                }
                if (item.Luckys.Count < item.LuckyCount)
                {
                    CurrentLuckyItem = item;
                    CurrentLuckyItem.pre_generate_show_names();
                    break;
                }
                else if (item.Luckys.Count == item.LuckyCount && item.Status == LuckyRunStatus.Stop)
                {
                    CurrentLuckyItem = item;
                    break;
                }
            }
            // When every item is Over, the result view is switched on and ShowResults is filled.
            // BeginLucky's ResetResult then clears and refills that list, so no duplicates remain.
            if (is_all_over)
            {

                Global.schemaManager.IsShowResult = true;
                Global.schemaManager.NewResultScene.ShowResults.AddRange(Global.schemaManager.Results);
            }
            else if (is_all_wait)
            {
                CurrentLuckyItem = null;
            }
        }

        /// <summary>
        /// 保存当前方案 用于保存设计模式下的修改
        /// </summary>
        /// <returns></returns>
        public bool Save()
        {
            // Saves over the schema file named by the "LastSchema" config value in the Schema
            // folder beside the executable, or over the file it was loaded from when none is set.
            string schemaName = Obremex.CommonLib.App.Global.config.getValue("LastSchema");
            if (string.IsNullOrEmpty(schemaName))
                schemaName = Global.CurSchema.Name;
            string path = string.Format("{0}\\Schema\\{1}", Application.StartupPath, schemaName);
            // Saves whichever schema is Global.CurSchema, not necessarily this instance.
            return Global.CurSchema.SaveToXml(path);
        }

        /// <summary>
        /// 获取指定编号奖项的奖品名称
        /// </summary>
        /// <param name="number"></param>
        /// <returns></returns>
        public string GetLuckyItemPrizeName(string number)
        {
            // Items are matched by Title.Caption, which serves as the item number. The first match
            // wins, and no match returns an empty string.
            foreach (LuckyItem item in LuckyItems)
            {
                if (item.Title.Caption == number)
                {
                    return item.PrizeName;
                }
            }
            return "";
        }



        public LuckyItem GetLuckyItem(string number)
        {
            // Same caption match as GetLuckyItemPrizeName, returning the item itself, or null when
            // no caption matches.
            foreach (LuckyItem item in LuckyItems)
            {
                if (item.Title.Caption == number)
                {
                    return item;
                }
            }
            return null;
        }
        /// <summary>
        /// 从XML文件载入方案
        /// </summary>
        /// <param name="filepath"></param>
        /// <returns></returns>
        public static Schema LoadFromXml(string filepath)
        {
            // Any exception, such as a missing file, malformed XML or a non-numeric attribute, is
            // logged and null is returned, so callers must check the result for null.
            Schema schema = new Schema();
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(filepath);
                // The root element must be named Schema. If it is absent, node is null and at the
                // latest the node.Attributes access below throws, which ends in the null return.
                XmlNode node = doc.SelectSingleNode("Schema");

                schema.Title = LuckyTitle.LoadFromXml(node, "Title");
                schema.SubTitle = LuckyTitle.LoadFromXml(node, "SubTitle");
                schema.BackgroundImage = LuckyImage.LoadFromXml(node, "BackgroundImage");
                schema.BackgroundResult = LuckyImage.LoadFromXml(node, "BackgroundResult");
                // When BackgroundResult loads as null, it gets the main background's name, so
                // DrawBackGround always has a name to try.
                if (schema.BackgroundResult == null)
                {
                    schema.BackgroundResult = new LuckyImage();
                    schema.BackgroundResult.Name = schema.BackgroundImage.Name;
                }
                schema.Logo = LuckyLogo.LoadFromXml(node, "Logo");
                schema.CustomImage = LuckyCustomImage.LoadFromXml(node, "CustomImage");
                schema.Button = LuckyButton.LoadFromXml(node, "Button");
                // If the button folder has no Launch.png, the built-in default folder name is
                // used. DrawButton and AutoButtonLayout build every button path from FolderName.
                if (!File.Exists(string.Format("{0}\\Schema\\Images\\Button\\{1}\\Launch.png", BaseGlobal.RootPath, schema.Button.FolderName)))
                {
                    schema.Button.FolderName = "系统默认";
                }
                XmlAttribute oAtt = node.Attributes["IsDescOrder"];
                if (oAtt != null)
                {
                    // Only "1" means descending. Any other value means ascending, and an absent
                    // attribute keeps the default false.
                    schema.IsDescOrder = oAtt.Value == "1";
                }
                schema.BackgroundMusic = LuckyMusic.LoadFromXml(node, "BackgroundMusic", "");
                schema.ScrollStartMusic = LuckyMusic.LoadFromXml(node, "ScrollStartMusic", "");
                schema.ScrollStopMusic = LuckyMusic.LoadFromXml(node, "ScrollStopMusic", "");
                schema.GoalMusic = LuckyMusic.LoadFromXml(node, "GoalMusic", "");
                schema.LuckyItemFont = LuckyFont.LoadFromXml(node, "LuckyItemFont");


                schema.LuckyItemTitle = Obremex.LuckyDraw.LuckyItemTitle.LoadFromXml(node, "LuckyItemTitle");
                schema.ScrollArea = LuckyScrollArea.LoadFromXml(node, "ScrollArea");
                schema.ResultArea = BaseLib.LuckyResultArea.LoadFromXml(node, "ResultArea");
                schema.ResultInOverArea = BaseLib.LuckyResultArea.LoadFromXml(node, "ResultInOverArea");

                schema.TimeArea = LuckyTimeArea.LoadFromXml(node, "TimeArea");
                schema.PrizeImage = LuckyPrizeImage.LoadFromXml(node, "PrizeImage");
                XmlAttribute alingmentAtt = node.Attributes["NameAlginment"];
                if (alingmentAtt != null)
                {
                    schema.NameAlginment = alingmentAtt.Value;
                }
                else
                {
                    schema.NameAlginment = "Center";
                }
                schema.IsShowBGAlpha = Xml.ReadBoolAttributeValue(node, "IsShowBGAlpha", false);
                // Defaults when the attributes are absent: background alpha off, with strength
                // 200.
                schema.ShowBGAlpha = Xml.ReadIntAttributeValue(node, "ShowBGAlpha", 200);
                schema.PrizeShowMusic = LuckyMusic.LoadFromXml(node, "PrizeShowMusic", "");

                // Items are added in document order; IsDescOrder later reverses only working
                // copies.
                foreach (XmlNode item in node.SelectNodes("LuckyItem"))
                {
                    schema.LuckyItems.Add(LuckyItem.LoadFromXml(item));
                }
                schema.LuckyItemUnit = Xml.ReadStringAttributeValue(node, "LuckyItemUnit", "");
                if (string.IsNullOrEmpty(schema.LuckyItemUnit))
                {
                    schema.LuckyItemUnit = "名";
                }
                schema.GroupUnit = Xml.ReadStringAttributeValue(node, "GroupUnit", "");
                if (string.IsNullOrEmpty(schema.GroupUnit))
                {
                    schema.GroupUnit = "组";
                }
                schema.ResultMusic = LuckyMusic.LoadFromXml(node, "ResultMusic", "");

                schema.ResultTitleFont = LuckyFont.LoadFromXml(node, "ResultTitleFont");
                schema.ResultNameFont = LuckyFont.LoadFromXml(node, "ResultNameFont");
                schema.ResultScrollFont = LuckyFont.LoadFromXml(node, "ResultScrollFont");
                schema.BanJiangMusic = LuckyMusic.LoadFromXml(node, "BanJiangMusic", "");
                // The suspense track has a default file name, while every other track defaults to
                // empty.
                schema.XuanNianMusic = LuckyMusic.LoadFromXml(node, "XuanNianMusic", "悬念1.mp3");

                XmlAttribute attrWidth = node.Attributes["ResultColumnWidth"];
                if (attrWidth != null)
                {
                    // int.Parse throws on a non-numeric value, which sends the whole load to the
                    // catch and returns null. Absent attributes leave these at 0.
                    schema.ResultColumnWidth = int.Parse(attrWidth.Value);
                }
                XmlAttribute attrHeight = node.Attributes["ResultRowHeight"];
                if (attrHeight != null)
                {
                    schema.ResultRowHeight = int.Parse(attrHeight.Value);
                }

                XmlAttribute attrSpeed = node.Attributes["ResultScrollSpeed"];
                if (attrSpeed != null)
                {
                    schema.ResultScrollSpeed = int.Parse(attrSpeed.Value);
                }
                XmlNode nodeLuckyNameShow = node.SelectSingleNode("LuckyNameShow");
                // Without the element, the LuckyNameShow created by the constructor is kept.
                if (nodeLuckyNameShow != null)
                {
                    schema.LuckyNameShow = Obremex.LuckyDraw.LuckyNameShow.LoadFromXml(nodeLuckyNameShow);
                }
                // The scroll tip defaults to on when the attribute is absent.
                schema.IsShowScrollTip = Xml.ReadBoolAttributeValue(node, "IsShowScrollTip", true);
                return schema;
            }
            catch (Exception e)
            {
                Log.OutputException(e);
                return null;
            }
        }



        /// <summary>
        /// 保存方案到XML文件
        /// </summary>
        /// <param name="filepath"></param>
        /// <returns></returns>
        public bool SaveToXml(string filepath)
        {
            try
            {
                bool check = filepath.Contains("xml.xml");
                XmlDocument doc = new XmlDocument();
                // Writes the same elements and attributes LoadFromXml reads. Titles, images, logo,
                // button, music and name-show settings are written unconditionally; the area and
                // font elements only when they are non-null.
                XmlNode root = doc.CreateElement("Schema");
                doc.AppendChild(root);
                XmlNode oTitle = Title.SaveToXml(doc, "Title");
                root.AppendChild(oTitle);
                XmlNode oSubTitle = SubTitle.SaveToXml(doc, "SubTitle");
                root.AppendChild(oSubTitle);
                XmlNode oBackgroundImage = BackgroundImage.SaveToXml(doc, "BackgroundImage");
                root.AppendChild(oBackgroundImage);
                XmlNode oBackgroundResult = BackgroundResult.SaveToXml(doc, "BackgroundResult");
                root.AppendChild(oBackgroundResult);
                XmlNode oCustomImage = CustomImage.SaveToXml(doc, "CustomImage");
                root.AppendChild(oCustomImage);
                XmlNode oLogo = Logo.SaveToXml(doc, "Logo");
                root.AppendChild(oLogo);
                XmlNode oButton = Button.SaveToXml(doc, "Button");
                root.AppendChild(oButton);
                // Written as "1" or "0" to match the reader's test for "1".
                XmlAttribute oAtt = doc.CreateAttribute("IsDescOrder");
                if (IsDescOrder)
                {
                    oAtt.Value = "1";
                }
                else
                {
                    oAtt.Value = "0";
                }
                root.Attributes.Append(oAtt);
                XmlNode oBackgroundMusic = BackgroundMusic.SaveToXml(doc, "BackgroundMusic");
                root.AppendChild(oBackgroundMusic);
                XmlNode oScrollStartMusic = ScrollStartMusic.SaveToXml(doc, "ScrollStartMusic");
                root.AppendChild(oScrollStartMusic);
                XmlNode oScrollStopMusic = ScrollStopMusic.SaveToXml(doc, "ScrollStopMusic");
                root.AppendChild(oScrollStopMusic);
                XmlNode oGoalMusic = GoalMusic.SaveToXml(doc, "GoalMusic");
                root.AppendChild(oGoalMusic);

                if (LuckyItemFont != null)
                {
                    XmlNode oLuckyItemFont = LuckyItemFont.SaveToXml(doc, "LuckyItemFont");
                    root.AppendChild(oLuckyItemFont);
                }
                if (LuckyItemTitle != null)
                {
                    XmlNode OLuckyItemTitle = LuckyItemTitle.SaveToXml(doc, "LuckyItemTitle");
                    root.AppendChild(OLuckyItemTitle);
                }
                if (ScrollArea != null)
                {
                    XmlNode oScrollArea = ScrollArea.SaveToXml(doc, "ScrollArea");
                    root.AppendChild(oScrollArea);
                }
                if (ResultArea != null)
                {
                    XmlNode oResultArea = ResultArea.SaveToXml(doc, "ResultArea");
                    root.AppendChild(oResultArea);
                }
                if (ResultInOverArea != null)
                {
                    XmlNode oResultInOverArea = ResultInOverArea.SaveToXml(doc, "ResultInOverArea");
                    root.AppendChild(oResultInOverArea);
                }
                if (PrizeImage != null)
                {
                    XmlNode oPrizeImage = PrizeImage.SaveToXml(doc, "PrizeImage");
                    root.AppendChild(oPrizeImage);
                }
                if (TimeArea != null)
                {
                    XmlNode oTimeArea = TimeArea.SaveToXml(doc, "TimeArea");
                    root.AppendChild(oTimeArea);
                }
                XmlNode oPrizeShowMusic = PrizeShowMusic.SaveToXml(doc, "PrizeShowMusic");
                root.AppendChild(oPrizeShowMusic);
                XmlAttribute alingmentAtt = doc.CreateAttribute("NameAlginment");
                alingmentAtt.Value = NameAlginment.ToString();
                root.Attributes.Append(alingmentAtt);
                Xml.WriteBoolAttributeValue(doc, root, "IsShowBGAlpha", IsShowBGAlpha);
                Xml.WriteIntAttributeValue(doc, root, "ShowBGAlpha", ShowBGAlpha);



                foreach (LuckyItem item in LuckyItems)
                {
                    // Items flagged IsTemp are left out of the file, so they disappear after a
                    // reload.
                    if (item.IsTemp)
                    {
                        continue;
                    }
                    XmlNode oLuckyItem = item.SaveToXml(doc, "LuckyItem");
                    root.AppendChild(oLuckyItem);
                }

                Xml.WriteStringAttributeValue(doc, root, "LuckyItemUnit", LuckyItemUnit);
                Xml.WriteStringAttributeValue(doc, root, "GroupUnit", GroupUnit);
                XmlNode oResultMusic = ResultMusic.SaveToXml(doc, "ResultMusic");
                root.AppendChild(oResultMusic);

                if (ResultTitleFont != null)
                {
                    XmlNode oResultTitleFont = ResultTitleFont.SaveToXml(doc, "ResultTitleFont");
                    root.AppendChild(oResultTitleFont);
                }
                if (ResultNameFont != null)
                {
                    XmlNode oResultNameFont = ResultNameFont.SaveToXml(doc, "ResultNameFont");
                    root.AppendChild(oResultNameFont);
                }
                if (ResultScrollFont != null)
                {
                    XmlNode oResultScrollFont = ResultScrollFont.SaveToXml(doc, "ResultScrollFont");
                    root.AppendChild(oResultScrollFont);
                }
                XmlNode oBanJiangMusic = BanJiangMusic.SaveToXml(doc, "BanJiangMusic");
                root.AppendChild(oBanJiangMusic);
                XmlNode oXuanNianMusic = XuanNianMusic.SaveToXml(doc, "XuanNianMusic");
                root.AppendChild(oXuanNianMusic);
                XmlAttribute attrWidth = doc.CreateAttribute("ResultColumnWidth");
                attrWidth.Value = ResultColumnWidth.ToString();
                root.Attributes.Append(attrWidth);
                XmlAttribute attrHeight = doc.CreateAttribute("ResultRowHeight");
                attrHeight.Value = ResultRowHeight.ToString();
                root.Attributes.Append(attrHeight);

                XmlAttribute attrSpeed = doc.CreateAttribute("ResultScrollSpeed");
                attrSpeed.Value = ResultScrollSpeed.ToString();
                root.Attributes.Append(attrSpeed);

                XmlNode nodeLuckyNameShow = LuckyNameShow.SaveToXml(doc, "LuckyNameShow");
                root.AppendChild(nodeLuckyNameShow);
                // The scroll-tip flag is taken from Global.CurSchema, not from this instance.
                Xml.WriteBoolAttributeValue(doc, root, "IsShowScrollTip", Global.CurSchema.IsShowScrollTip);
                // Overwrites the file in UTF-8 with indented formatting. An exception anywhere
                // above is logged and the method returns false.
                XmlTextWriter xmlWriter = new XmlTextWriter(filepath, Encoding.UTF8);
                xmlWriter.Formatting = Formatting.Indented;
                doc.WriteTo(xmlWriter);
                xmlWriter.Close();
                return true;
            }
            catch (Exception e)
            {
                Log.OutputException(e);
                return false;
            }
        }

        /// <summary>
        /// 自动布局
        /// </summary>
        /// <param name="width">抽奖方案设计器的宽度</param>
        /// <param name="height">抽奖方案设计器的高度</param>
        public void AutoLayout(int width, int height)
        {

            // Sizes come from the canvas copy. Steps depend on earlier ones: the subtitle sits
            // under Title.RectAuto, the scroll area fits between the item title and the button,
            // the result area uses both of those, and the final area takes the scroll area's
            // width.
            Rectangle rect = Global.uiManager.GetCanvasCopy();
            int scrWidth = rect.Width;
            int scrHeight = rect.Height;

            AutoTitleLayout(scrWidth, scrHeight);
            AutoSubTitleLayout(scrWidth, scrHeight);
            AutoLogoLayout(scrWidth, scrHeight);
            AutoCustomImageLayout(scrWidth, scrHeight);
            AutoLuckyItemTitleLayout(scrWidth, scrHeight);
            AutoButtonLayout(scrWidth, scrHeight);
            AutoLuckyItemImageLayout(scrWidth, scrHeight);
            AutoLuckyScrollArea(scrWidth, scrHeight);
            AutoButtonLayout(scrWidth, scrHeight);
            AutoLuckyResultArea(scrWidth, scrHeight);
            AutoLuckyResultInOverArea(scrWidth, scrHeight);
            AutoTimeArea(scrWidth, scrHeight);
            // Rebuilds the results scene so it renders with the newly placed rectangles.
            ResetResult();
        }

        /// <summary>
        /// 实现标题的自动布局
        /// </summary>
        /// <param name="scrWidth"></param>
        /// <param name="scrHeight"></param>
        public void AutoTitleLayout(int scrWidth, int scrHeight)
        {
            //标题位于顶部
            Size titleSize = Global.Controller.MeasureString(Title.Font, Title.Caption);
            // Centred horizontally, 10 px from the top, and widened by a quarter of one character
            // width. For example, canvas 1920 and text 600 give left 660.
            int left = scrWidth / 2 - titleSize.Width / 2;
            int top = 10;
            Title.Layout.RectAuto = new Rectangle(left, top, titleSize.Width + Global.Controller.OneCharWidth(Title.Font) / 4, titleSize.Height);
            Title.Layout.Clear();
        }
        /// <summary>
        /// 实现副标题的自动布局
        /// </summary>
        /// <param name="scrWidth"></param>
        /// <param name="scrHeight"></param>
        public void AutoSubTitleLayout(int scrWidth, int scrHeight)
        {
            SwitchSubTitleRect(scrWidth, scrHeight);
            SubTitle.Layout.Clear();
        }


        /// <summary>
        /// 自动根据当前状态布局
        /// 本方法在电脑锁屏、解屏或开奖状态变化时被调用
        /// 全部绘制元素、区域可以在此方法中实现尺寸和位置调整
        /// </summary>
        /// <param name="scrWidth"></param>
        /// <param name="scrHeight"></param>
        public void SwitchSubTitleRect(int scrWidth, int scrHeight)
        {
            Size sizeText = Global.Controller.MeasureString(SubTitle.Font, SubTitle.Caption);
            // A scrolling subtitle takes 90% of the width, centred, 10 px under the title. For
            // example, canvas 1920 gives width 1728 and left 96.
            int width = (int)(scrWidth * 0.9);
            int left = scrWidth / 2 - width / 2;
            int top = Title.Layout.RectAuto.Bottom + 10;
            if (!SubTitle.IsScroll)
            {
                // Static subtitle: the width is the text plus a quarter character. For example,
                // text 400 and a quarter character of 10 give width 410 and left 960 + 205 − 400 =
                // 765; when the quarter character rounds to 0, left is 960 − 200 = 760.
                width = sizeText.Width + Global.Controller.OneCharWidth(SubTitle.Font) / 4;
                left = (scrWidth / 2) + (sizeText.Width < width ? (width / 2 - sizeText.Width) : -width / 2);
            }
            else
            {
                left = scrWidth / 2 - width / 2;
            }
            SubTitle.Layout.RectAuto = new Rectangle(left, top, width, sizeText.Height);

        }
        /// <summary>
        /// 实现奖项标题的自动布局
        /// </summary>
        /// <param name="scrWidth"></param>
        /// <param name="scrHeight"></param>
        public void AutoLuckyItemTitleLayout(int scrWidth, int scrHeight)
        {
            //奖项标题位于滚动字幕与抽奖图片的上方
            float areaScale = ResultArea.Layout.IsShow ? Const.Default.Layout.ScrollAreaScale : 1.0f;
            int maxWidth = (int)(scrWidth * areaScale);
            int width = (int)(maxWidth * 0.9);
            string strText = "此处显示奖项标题";

            Size sizeText = Global.Controller.MeasureString(LuckyItemTitle.Font, strText);
            int left = maxWidth / 2 - width / 2;
            int top = SubTitle.Layout.RectAuto.Bottom + 30;
            LuckyItemTitle.Layout.RectAuto = new Rectangle(left, top, width, sizeText.Height);
            LuckyItemTitle.Layout.Clear();
        }

        /// <summary>
        /// 实现LOGO的自动布局
        /// </summary>
        /// <param name="scrWidth"></param>
        /// <param name="scrHeight"></param>
        public void AutoLogoLayout(int scrWidth, int scrHeight)
        {
            Logo.Layout.Clear();
            // The logo gets a fixed 120 × 120 box at x 20, aligned with the title's top edge.
            Logo.Layout.RectAuto = new Rectangle(20, Title.Layout.RectOwn.Top, 120, 120);
        }
        /// <summary>
        /// 实现自定义图片的自动布局
        /// </summary>
        /// <param name="scrWidth"></param>
        /// <param name="scrHeight"></param>
        public void AutoCustomImageLayout(int scrWidth, int scrHeight)
        {
            // With no image or no file, the previous rectangle is kept unchanged. Otherwise the
            // area sits at the canvas origin at the image's natural size.
            if (CustomImage.Image == null)
            {
                return;
            }
            string criPath = string.Format("{0}\\Schema\\Images\\Custom\\{1}", BaseGlobal.RootPath, CustomImage.Image.Name);
            if (!File.Exists(criPath))
            {
                return;
            }
            Size sizeText = ImageHelper.getImageSize(criPath);
            CustomImage.Layout.Clear();
            CustomImage.Layout.RectAuto = new Rectangle(0, 0, sizeText.Width, sizeText.Height);
        }
        public void AutoButtonLayout(int scrWidth, int scrHeight)
        {
            // The button height is fixed and the width follows Launch.png's aspect ratio. For
            // example, a 300 × 100 image scaled to height H gets width 3H.
            Size szRect = new Size(0, Const.Default.Layout.ButtonHeight);
            string btnPath = string.Format("{0}\\Schema\\Images\\Button\\{1}\\Launch.png", BaseGlobal.RootPath, Global.CurSchema.Button.FolderName);
            Size szBmp = Global.Controller.GetBitmapSize(btnPath, szRect);

            TaskBarHeight = 40;
            szRect.Width = szBmp.Width * Const.Default.Layout.ButtonHeight / szBmp.Height;
            int left = scrWidth / 2 - szRect.Width / 2;
            // Centred horizontally, with the button's bottom 10 px above the reserved taskbar
            // strip.
            int top = scrHeight - Const.Default.Layout.ButtonHeight - 10 - TaskBarHeight;

            Button.Layout.RectAuto = new Rectangle(left, top, szRect.Width, szRect.Height);
            Button.Layout.Clear();
        }

        /// <summary>
        /// 实现滚动区域的自动布局
        /// </summary>
        /// <param name="scrWidth"></param>
        /// <param name="scrHeight"></param>
        public void AutoLuckyScrollArea(int scrWidth, int scrHeight)
        {
            //滚动区域与中奖区域的宽度占据窗口宽度的90%
            float areaScale = ResultArea.Layout.IsShow ? Const.Default.Layout.ScrollAreaScale : 1.0f;
            int maxWidth = (int)(scrWidth * areaScale);

            //滚动区域位于滚动字幕的下方，抽奖按钮的上方
            int top = LuckyItemTitle.Layout.RectOccupy.Bottom + 10;
            int height = Button.Layout.RectOccupy.Top - LuckyItemTitle.Layout.RectOccupy.Bottom - 20;
            // It takes the item title's width and is centred in the same share, so the title and
            // the list line up.
            int width = LuckyItemTitle.Layout.RectOccupy.Width;

            int left = maxWidth / 2 - width / 2;
            ScrollArea.Layout.RectAuto = new Rectangle(left, top, width, height);
            ScrollArea.Layout.Clear();
            // The prize image keeps its size and is centred in the new scroll rectangle, where
            // DrawScrollArea draws it.
            int h = PrizeImage.Layout.RectAuto.Height;
            int w = PrizeImage.Layout.RectAuto.Width;
            int x = ScrollArea.Layout.RectAuto.Left + ScrollArea.Layout.RectAuto.Width / 2 - w / 2;
            int y = ScrollArea.Layout.RectAuto.Top + ScrollArea.Layout.RectAuto.Height / 2 - h / 2;
            PrizeImage.Layout.RectAuto = new Rectangle(x, y, w, h);
            PrizeImage.Layout.Clear();
        }
        /// <summary>
        /// 实现中奖区域的自动布局
        /// </summary>
        /// <param name="scrWidth"></param>
        /// <param name="scrHeight"></param>
        public void AutoLuckyResultArea(int scrWidth, int scrHeight)
        {
            //中奖区域消耗的宽度占据窗口宽度的90%
            int maxWidth = (int)(scrWidth * 0.9);
            //中奖区域位于滚动字幕的下方，抽奖按钮的上方
            int top = LuckyItemTitle.Layout.RectOccupy.Top;
            int height = Button.Layout.RectOccupy.Top - LuckyItemTitle.Layout.RectOccupy.Top - 10;
            int width = (int)(maxWidth * (1.0f - Const.Default.Layout.ScrollAreaScale));
            int left = (int)(scrWidth - width - scrWidth * 0.1 * 0.5);
            ResultArea.Layout.RectAuto = new Rectangle(left, top, width, height);
            ResultArea.Layout.Clear();
        }

        public void AutoLuckyResultInOverArea(int scrWidth, int scrHeight)
        {

            // Starts 20 px under the lower of the title and the subtitle, and is centred with the
            // scroll area's width. The height is 90% of the remaining height minus 20, e.g. canvas
            // height 1080 and top 200 give (880 × 0.9) − 20 = 772.
            int maxTop = Math.Max(Global.CurSchema.SubTitle.Layout.RectOccupy.Bottom, Global.CurSchema.Title.Layout.RectOccupy.Bottom);
            maxTop += 20;
            int width = ScrollArea.Layout.RectOwn.Width;
            int left = (scrWidth - width) / 2;
            int height = (int)((scrHeight - maxTop) * 0.9) - 20;
            ResultInOverArea.Layout.RectAuto = new Rectangle(left, maxTop, width, height);
            ResultInOverArea.Layout.Clear();
        }
        /// <summary>
        /// 实现时间的自动布局
        /// </summary>
        /// <param name="scrWidth"></param>
        /// <param name="scrHeight"></param>
        public void AutoTimeArea(int scrWidth, int scrHeight)
        {
            // Sized to the current time string and placed 10 px from the right edge and 10 px
            // above the taskbar strip.
            string strText = DateTime.Now.ToString("HH:mm:ss");
            SizeF sizeText = (SizeF)Global.Controller.MeasureString(TimeArea.Font, strText);
            TimeArea.Layout.RectAuto = UITools.ToInt(new RectangleF(scrWidth - sizeText.Width - 10, scrHeight - sizeText.Height - 10 - TaskBarHeight, sizeText.Width, sizeText.Height));
            TimeArea.Layout.Clear();
        }
        void CountLuckyItemTitleLayout(int scrWidth, int scrHeight)
        {
            //奖项标题位于滚动字幕的下方

        }
        public void AutoLuckyItemImageLayout(int scrWidth, int scrHeight)
        {
        }


        /// <summary>
        /// 实现标题的自动布局
        /// </summary>
        /// <param name="scrWidth"></param>
        /// <param name="scrHeight"></param>
        void CountTitleLayout(int scrWidth, int scrHeight)
        {
            //标题位于顶部

        }


        /// <summary>
        /// 实现按钮的自动布局
        /// </summary>
        /// <param name="scrWidth"></param>
        /// <param name="scrHeight"></param>
        void CountButtonLayout(int scrWidth, int scrHeight)
        {
        }

        /// <summary>
        /// 自动布局
        /// 主要是计算字体大小和矩形框范围
        /// </summary>
        /// <param name="scrWidth"></param>
        /// <param name="scrHeight"></param>
        public void CountLayout(int scrWidth, int scrHeight)
        {
            // The current item, if any, computes its own layout for the given size.
            CountButtonLayout(scrWidth, scrHeight);
            if (CurrentLuckyItem != null)
            {
                CurrentLuckyItem.CountLayout(scrWidth, scrHeight);
            }
        }

        public void DefaulTitleLayout()
        {
            // Restores the title's layout from the built-in default.
            this.Title.Layout.CopyFrom(Const.Default.Layout.Title);
        }


    }
}
