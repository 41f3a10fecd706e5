/*
 * Holds the single UI manager that ties a WinForms control and a drawing controller to the current
 * schema, finds which layout area lies under the mouse, and renders each frame. Init must run
 * first, because ResetCanvas, ResetButton and Draw all work through the Controller it creates.
 * ResetCanvas then stores the canvas rectangle and control, which the hit tests and Draw read. In
 * the designer, GetActiveDragObject finds the layout under the pointer and GetDragType tells
 * whether its body, an edge or a corner is grabbed; both test areas in a fixed priority order.
 */
namespace Obremex.LuckyDraw.UI
{
    #region 

	using System;
	using System.Drawing;
	using System.Windows.Forms;
	using System.Drawing.Drawing2D;
    using Obremex.LuckyDraw;
    using Obremex.CommonLib;
    #endregion

    #region UI管理类

    /// <summary>
	/// UI管理类，采用单件，负责对画布的管理，对外的统一接口
	/// </summary>
	public class Manager
	{
		/// <summary>
		/// Set only by ResetCanvas; the IsIn hit tests pass it to the schema and Draw takes its
		/// width and height as the drawing size.
		/// </summary>
		Rectangle Canvas { get; set; }

        /// <summary>
        /// Builds a new rectangle from the canvas's left, top, width and height, so callers get a
        /// value equal to the stored canvas.
        /// </summary>
        public Rectangle GetCanvasCopy()
		{
            return new Rectangle(Canvas.Left, Canvas.Top, Canvas.Width, Canvas.Height);
		}


        /// <summary>
        /// 创建画布
        /// </summary>
        /// <param name="canvas"></param>
        public void ResetCanvas(Rectangle canvas, Control control, Bitmap bmp)
        {
            // A null control logs an error and leaves Canvas, the control and Graphic as they
            // were.
            if (control == null)
            {
                App.Log.OutputError("control为空");
                return;
            }

            Canvas = canvas;
            _control = control;
            // The previous window Graphics is disposed before a new one is created, so each reset
            // holds one Graphics for the current control.
            if (Graphic != null)
            {
                Graphic.Dispose();
                Graphic = null;
            }

            this.Graphic = control.CreateGraphics();

            // If Init has not run, the canvas and Graphics are still updated but the controller is
            // not reset.
            if (Controller == null)
            {
                App.Log.OutputError("Controller为空");
                return;
            }

            try
            {
                // Errors from the controller reset are logged, not thrown, so the caller continues
                // with the new canvas already stored.
                Controller.Reset(_control, bmp);
                Schema schema = SchemaManager.Instance.CurrentSchema;
            }
            catch (Exception ex)
            {
                App.Log.OutputException(ex);
            }
        }

        /// <summary>
        /// Loads button images from the current schema's button folder into ResourceCache; it needs
        /// Controller set by Init.
        /// </summary>
        public void ResetButton()
        {
            // Each name yields up to two files, "<name>.png" and "<name>-hover.png"; a missing
            // file is skipped.
            string[] arrBtnNames = new string[] { "Launch", "Start", "Stop", "Next", "Result" };
            string folder = string.Format("{0}\\Schema\\Images\\Button\\{1}", Global.Instance.RootPath, SchemaManager.Instance.CurrentSchema.Button.FolderName);

            foreach (string name in arrBtnNames)
            {
                string path = string.Format("{0}\\{1}.png", folder, name);
                if (System.IO.File.Exists(path))
                {
                    Bitmap bmpBtn = Manager.Instance.Controller.LoadImageFromFile(path);
                    if (bmpBtn != null)
                    {
                        // Every normal image that loads overwrites these sizes, so the last one
                        // loaded sets them: with Launch.png at 120x40 and Result.png at 100x30,
                        // OrigWidth ends as 100 and OrigHeight as 30.
                        SchemaManager.Instance.CurrentSchema.Button.Layout.OrigWidth = bmpBtn.Width;
                        SchemaManager.Instance.CurrentSchema.Button.Layout.OrigHeight = bmpBtn.Height;

                        // Readers must use these exact key strings, "Buton.Bitmp.<name>" and
                        // "Buton.Bitmp.<name>-hover", spelled as they stand.
                        ResourceCache.Manager.SetValue(string.Format("Buton.Bitmp.{0}", name), bmpBtn);
                    }
                }


                path = string.Format("{0}\\{1}-hover.png", folder, name);
                if (System.IO.File.Exists(path))
                {
                    Bitmap bmpBtn = Manager.Instance.Controller.LoadImageFromFile(path);
                    if (bmpBtn != null)
                    {
                        ResourceCache.Manager.SetValue(string.Format("Buton.Bitmp.{0}-hover", name), bmpBtn);
                    }
                }
            }
        }

        /// <summary>
        /// Returns the first layout containing the point, or null; the tests run in order, so Title
        /// wins over any area it overlaps.
        /// </summary>
        public LuckyLayout GetActiveDragObject(Point pos)
        {
            // Converts the screen point to schema coordinates: in full screen it subtracts the
            // origin of the monitor holding the point, otherwise the schema bounds; a window at
            // (200,100) maps the point (250,130) to (50,30).
            if (SchemaManager.Instance.IsFullScreen)
            {
                Screen curScreen = Screen.FromPoint(pos);
                pos.X = pos.X - curScreen.Bounds.X;
                pos.Y = pos.Y - curScreen.Bounds.Y;
            }
            else
            {
                pos.X = pos.X - (int)SchemaManager.Instance.Bounds.Left;
                pos.Y = pos.Y - (int)SchemaManager.Instance.Bounds.Top;
            }

            // All eleven layouts are cleared here; this method never sets IsActive back to true,
            // so marking the returned layout is left to the caller.
            Global.CurSchema.Title.Layout.IsActive = false;
            Global.CurSchema.SubTitle.Layout.IsActive = false;
            Global.CurSchema.TimeArea.Layout.IsActive = false;
            Global.CurSchema.ResultInOverArea.Layout.IsActive = false;
            Global.CurSchema.LuckyItemTitle.Layout.IsActive = false;
            Global.CurSchema.Button.Layout.IsActive = false;
            Global.CurSchema.PrizeImage.Layout.IsActive = false;
            Global.CurSchema.ScrollArea.Layout.IsActive = false;
            Global.CurSchema.ResultArea.Layout.IsActive = false;
            Global.CurSchema.CustomImage.Layout.IsActive = false;
            Global.CurSchema.Logo.Layout.IsActive = false;

            if (Global.CurSchema.Title.Layout.IsIn(pos, 1))
                return Global.CurSchema.Title.Layout;
            else if (Global.CurSchema.SubTitle.Layout.IsIn(pos, 1))
                return Global.CurSchema.SubTitle.Layout;
            else if (Global.CurSchema.TimeArea.Layout.IsIn(pos, 1))
                return Global.CurSchema.TimeArea.Layout;
            else if (Global.CurSchema.CustomImage.Layout.IsIn(pos, 1))
                return Global.CurSchema.CustomImage.Layout;
            else if (Global.CurSchema.Logo.Layout.IsIn(pos, 1))
                return Global.CurSchema.Logo.Layout;

            // Only one mode's areas can be picked: the result-in-over area while results show,
            // otherwise the drawing-stage areas.
            if (SchemaManager.Instance.IsShowResult)
            {
                if (Global.CurSchema.ResultInOverArea.Layout.IsIn(pos, 1))
                    return Global.CurSchema.ResultInOverArea.Layout;
            }
            else
            {
                if (Global.CurSchema.LuckyItemTitle.Layout.IsIn(pos, 1))
                    return Global.CurSchema.LuckyItemTitle.Layout;
                else if (Global.CurSchema.Button.Layout.IsIn(pos, 1))
                    return Global.CurSchema.Button.Layout;
                else if (Global.CurSchema.PrizeImage.Layout.IsIn(pos, 1))
                    return Global.CurSchema.PrizeImage.Layout;
                else if (Global.CurSchema.ScrollArea.Layout.IsIn(pos, 1))
                    return Global.CurSchema.ScrollArea.Layout;
                else if (Global.CurSchema.ResultArea.Layout.IsIn(pos, 1))
                    return Global.CurSchema.ResultArea.Layout;
            }
            return null;
        }

        /// <summary>
        /// 每次拖动时重新获取拖动类型
        /// </summary>
        /// <param name="pos"></param>
        /// <returns></returns>
        public DragType GetDragType(Point pos)
        {
            // Stays Out when no layout contains the point; unlike GetActiveDragObject, the point
            // is used as given, with no screen or bounds offset.
            DragType result = DragType.Out;
            if (Global.CurSchema.Title.Layout.IsIn(pos, 1))
            {
                // The area test allows 1 pixel of slack, while the layout's own drag-type test
                // uses a 5-pixel band to tell edges and corners from the body.
                result = Global.CurSchema.Title.Layout.GetDragType(pos, 5);
            }
            else if (Global.CurSchema.SubTitle.Layout.IsIn(pos, 1))
            {
                result = Global.CurSchema.SubTitle.Layout.GetDragType(pos, 5);
            }
            else if (Global.CurSchema.TimeArea.Layout.IsIn(pos, 1))
            {
                result = Global.CurSchema.TimeArea.Layout.GetDragType(pos, 5);
            }
            else if (Global.CurSchema.CustomImage.Layout.IsIn(pos, 1))
            {
                result = Global.CurSchema.CustomImage.Layout.GetDragType(pos, 5);
            }
            // The logo is picked in both modes, as GetActiveDragObject picks it.
            else if (Global.CurSchema.Logo.Layout.IsIn(pos, 1))
            {
                result = Global.CurSchema.Logo.Layout.GetDragType(pos, 5);
            }
            else if (SchemaManager.Instance.IsShowResult)
            {
                if (Global.CurSchema.ResultInOverArea.Layout.IsIn(pos, 1))
                {
                    result = Global.CurSchema.ResultInOverArea.Layout.GetDragType(pos, 5);
                }
            }
            else 
            {
                // This branch tests PrizeImage, ScrollArea and ResultArea before Button, whereas
                // GetActiveDragObject tests Button second.
                if (Global.CurSchema.LuckyItemTitle.Layout.IsIn(pos, 1))
                {
                    result = Global.CurSchema.LuckyItemTitle.Layout.GetDragType(pos, 5);
                }
                else if (Global.CurSchema.PrizeImage.Layout.IsIn(pos, 1))
                {
                    result = Global.CurSchema.PrizeImage.Layout.GetDragType(pos, 5);
                }
                else if (Global.CurSchema.ScrollArea.Layout.IsIn(pos, 1))
                {
                    result = Global.CurSchema.ScrollArea.Layout.GetDragType(pos, 5);
                }
                else if (Global.CurSchema.ResultArea.Layout.IsIn(pos, 1))
                {
                    result = Global.CurSchema.ResultArea.Layout.GetDragType(pos, 5);
                }
                else if (Global.CurSchema.Button.Layout.IsIn(pos, 1))
                {
                    result = Global.CurSchema.Button.Layout.GetDragType(pos, 5);
                }
            }
            return result;
		}

        /// <summary>
        /// Short-circuits on the first area that contains the point; the nine checks leave out the
        /// logo and the result-in-over area.
        /// </summary>
        public bool IsInDragObject(Point pt)
        {
            return  IsInButton(pt) ||  
                        IsInLuckyItemImage(pt) || 
                        IsInLuckyItemTitle(pt) || 
                        IsInResultArea(pt) || 
                        IsInScrollArea(pt) ||
                        IsInSubTitle(pt) || 
                        IsInTimeArea(pt) || 
                        IsInTitle(pt) ||
                        IsInCustomImage(pt);
        }

        /// <summary>
        /// Each IsIn method forwards the point and the stored canvas to the schema's own test of
        /// the same area.
        /// </summary>
        public bool IsInButton(Point pt)
        {
            return SchemaManager.Instance.CurrentSchema.IsInButton(pt, Canvas);
        }

        public bool IsInSubTitle(Point pt)
        {
            return SchemaManager.Instance.CurrentSchema.IsInSubTitle(pt, Canvas);
        }

        public bool IsInTitle(Point pt)
        {
            return SchemaManager.Instance.CurrentSchema.IsInTitle(pt, Canvas);
        }

        public bool IsInLuckyItemTitle(Point pt)
        {
            return SchemaManager.Instance.CurrentSchema.IsInLuckyItemTitle(pt, Canvas);
        }

        public bool IsInCustomImage(Point pt)
        {
            return SchemaManager.Instance.CurrentSchema.IsInCustomImage(pt, Canvas);
        }

        public bool IsInLuckyItemImage(Point pt)
        {
            return Global.CurSchema.IsInLuckyItemImage(pt, Canvas);
        }

        public bool IsInScrollArea(Point pt)
        {
            return Global.CurSchema.IsInScrollArea(pt, Canvas);
        }

        public bool IsInResultArea(Point pt)
        {
            return Global.CurSchema.IsInResultArea(pt, Canvas);
        }

        public bool IsInResultInOverArea(Point pt)
        {
            return Global.CurSchema.IsInResultInOverArea(pt, Canvas);
        }

        public bool IsInTimeArea(Point pt)
        {
            return Global.CurSchema.IsInTimeArea(pt, Canvas);
        }

        public bool IsInLogo(Point pt)
        {
            return SchemaManager.Instance.CurrentSchema.IsInLogo(pt, Canvas);
        }
		#endregion

		#region 私有成员变量

		/// <summary>
		/// 单件类使用
		/// </summary>
		protected static Manager _Instance;

		/// <summary>
		/// UI管理器使用的底层控制器，
		/// 通过把 Gdi或者Direct2D 类型的控制器赋值给它，
		/// 所有的显示由该底层控制器实现！
		/// </summary>
		public BaseController Controller;

        /// <summary>
        /// 是否设计模式
        /// </summary>
        public bool IsDesignMode;

        /// <summary>
        /// 用于绘制到窗口中
        /// </summary>
		public Graphics Graphic;

        /// <summary>
        /// 设计布局的画布控件
        /// </summary>
		public System.Windows.Forms.Control _control;

		#endregion

		#region public属性

		/// <summary>
		/// 获取单一实例
		/// </summary>
		public static Manager Instance
		{
			// Created lazily on first access and reused after that.
			get
			{
				if (Manager._Instance == null)
				{
					Manager._Instance = new Manager();
				}
				return Manager._Instance;
			}
		}

		#endregion

        

		#region public 基本方法

		/// <summary>
		/// 构造函数
		/// </summary>
		public Manager()
        {
            
        }

        #endregion

        private RectangleF debugRect = new RectangleF(0, 0, 0, 0);

        /// <summary>
        /// Replaces any existing controller with a new GDI controller and also publishes it as
        /// Global.UIController; it always returns true.
        /// </summary>
        public bool Init()
        {
            Controller = new GdiController();
            Controller.Init();

            Global.UIController = Controller;
            return true;
        }

        /// <summary>
        /// Only button images are preloaded, so a schema with a new button folder needs ResetButton
        /// run again.
        /// </summary>
        public void PreLoadData()
        {
            ResetButton();
        }

        public DateTime debugDateTimeBegin { get; set; }
		/// <summary>
        /// 绘制logo、开始、结束、进行中、prize 画框框、绘制文本
		/// </summary>
		public void Draw()
		{
            // Any exception while drawing is logged and swallowed, so one failed frame does not
            // stop the caller's draw loop.
            try
            {
                if (SchemaManager.Instance.CurrentSchema == null)
                {
                    return;
                }
                // The start time lets the debug overlay measure how long this frame took.
                debugDateTimeBegin = DateTime.Now;
                Controller.BeginDraw();
                SchemaManager.Instance.CurrentSchema.Draw(Canvas.Width, Canvas.Height);
                Controller.EndDraw();

                if (App.Global.IsDebugMode)
                {
                    LuckyFont font = new LuckyFont();
                    PointF curPos = new PointF();

                    long timeSpan = (long)(DateTime.Now - debugDateTimeBegin).TotalMilliseconds;
                    // A frame under one millisecond would divide by zero, so the time is raised to
                    // 1 ms, which shows as 1000 fps.
                    if (timeSpan == 0) timeSpan = 1;
                    // Whole-number division: a 25 ms frame shows "fps:40帧 - delay:25ms", and a 3
                    // ms frame shows 333.
                    string str = string.Format("fps:{0}帧 - delay:{1}ms", 1000 / timeSpan, timeSpan);
                    PointF newPos = curPos.AddY(0);
                    Instance.Controller.DrawText(str, font, newPos.X, newPos.Y, GdiScence.Screen);

                    str = string.Format("x:{0} y:{1}", MousePoint.X, MousePoint.Y);
                    newPos = curPos.AddY(20);
                    Instance.Controller.DrawText(str, font, newPos.X, newPos.Y, GdiScence.Screen);

                    //鼠标位置
                    newPos = newPos.AddY(20);
                    // The control's location is mapped into its own client coordinates and
                    // subtracted from MousePoint to give the third debug line.
                    Point origCurPos = _control.PointToClient(_control.Location);
                    Point newCurPos = new Point(MousePoint.X - origCurPos.X, MousePoint.Y - origCurPos.Y);


                    str = string.Format("x:{0} y:{1}", newCurPos.X, newCurPos.Y);
                    Instance.Controller.DrawText(str, font, newPos.X, newPos.Y, GdiScence.Screen);

                    // The schema manager's debug text goes on the fourth line, at y 60.
                    curPos = newPos.AddY(20);
                    Instance.Controller.DrawText(SchemaManager.Instance.DebugInfo, font, curPos.X, curPos.Y, GdiScence.Screen);

                }
            }
            catch (Exception ex)
            {
                App.Log.OutputException(ex);
            }
		}

        /// <summary>
        /// Set by the caller; in this class it is read only by the debug overlay.
        /// </summary>
        public Point MousePoint { get; set; }
	}
}
