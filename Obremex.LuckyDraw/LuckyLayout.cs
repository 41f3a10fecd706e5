/*
 * Describes one draggable screen region as a base rectangle (RectAuto) that is shifted by an
 * offset and widened by four margins. The user can move or resize it with the mouse, and while in
 * design mode its frame is drawn. A drag starts with PreDrag, which records the mouse point and
 * uses GetDragType to pick the corner, edge or interior that was hit. DrawDragLines previews the
 * change while the drag runs, and EndDrag turns the mouse movement into new margins or offsets.
 * RectOwn and RectOccupy are recomputed from the fields on every read, so a field change shows at
 * once, and LoadFromXml and SaveToXml use the same attribute names.
 */
namespace Obremex.LuckyDraw
{
    using Obremex.CommonLib.IO;
    using Obremex.LuckyDraw.Const;
    using Obremex.LuckyDraw.UI;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Xml;

    /// <summary>
    /// The drag state used throughout (IsActive, IsPreDrag, IsDraging, DragType,
    /// BeginDragMousePoint) lives in DragObject and is shared by PreDrag, the drawing methods and
    /// EndDrag.
    /// </summary>
    public class LuckyLayout : DragObject
    {
        /// <summary>
        /// Shift applied to RectAuto to give RectOwn; only an interior drag (DragType.In) changes
        /// it, in EndDrag.
        /// </summary>
        public int XOffset;
        public int YOffset;
        /// <summary>
        /// Margins added outside RectOwn to form RectOccupy; edge and corner drags change them in
        /// EndDrag. Nothing clamps them at zero, so they can go negative and pull RectOccupy inside
        /// RectOwn.
        /// </summary>
        public int SpaceTop;
        public int SpaceBottom;
        public int SpaceLeft;
        public int SpaceRight;
        /// <summary>
        /// Starts true from the constructor and is kept by Clone and the XML round trip; CopyFrom
        /// and Clear leave it as it is.
        /// </summary>
        public bool IsShow;
        /// <summary>
        /// Base rectangle before offset and margins; Clone copies it, but CopyFrom and Clear do not
        /// touch it.
        /// </summary>
        public Rectangle RectAuto;
        public int OrigWidth;
        public int OrigHeight;
        /// <summary>
        /// Subtracted from the mouse point in GetDragType before hit-testing, so that point can be
        /// compared with RectOccupy.
        /// </summary>
        public Point BasePointDesktop;

        public LuckyLayout()
        {
            this.IsShow = true;
        }

        /// <summary>
        /// Returns a new layout with the offsets, margins, IsShow and RectAuto; OrigWidth,
        /// OrigHeight, BasePointDesktop and the drag state from DragObject are not copied.
        /// </summary>
        public LuckyLayout Clone()
        {
            return new LuckyLayout { 
                XOffset = this.XOffset,
                YOffset = this.YOffset,
                SpaceTop = this.SpaceTop,
                SpaceBottom = this.SpaceBottom,
                SpaceLeft = this.SpaceLeft,
                SpaceRight = this.SpaceRight,
                IsShow = this.IsShow,
                RectAuto = this.RectAuto
            };
        }

        /// <summary>
        /// Zeroes offsets and margins so RectOccupy equals RectAuto again; RectAuto and IsShow are
        /// kept.
        /// </summary>
        public void Clear()
        {
            this.YOffset = this.XOffset = this.SpaceLeft = this.SpaceTop = this.SpaceRight = this.SpaceBottom = 0;
        }

        /// <summary>
        /// Copies only offsets and margins, so this layout keeps its own RectAuto and IsShow; a
        /// null ll throws NullReferenceException.
        /// </summary>
        public void CopyFrom(LuckyLayout ll)
        {
            this.XOffset = ll.XOffset;
            this.YOffset = ll.YOffset;
            this.SpaceTop = ll.SpaceTop;
            this.SpaceBottom = ll.SpaceBottom;
            this.SpaceLeft = ll.SpaceLeft;
            this.SpaceRight = ll.SpaceRight;
        }

        /// <summary>
        /// Tests the mouse point against square handles of side 1 + 2 * offset centred on each
        /// corner of RectOccupy, then against edge strips of the same thickness, then the interior,
        /// and returns Out when nothing matches. Corners come first because each edge strip
        /// overlaps the corner squares at its ends. Example: offset 1 and RectOccupy (10,20,100,50)
        /// give a top-left square of (9,19,3,3).
        /// </summary>
        public DragType GetDragType(Point ptMousePoint, int offset = 1)
        {
            Point point = new Point(ptMousePoint.X - this.BasePointDesktop.X, ptMousePoint.Y - this.BasePointDesktop.Y);
            DragType @out = DragType.Out;
            int width = 1 + (2 * offset);
            int height = 1 + (2 * offset);
            Rectangle rectOccupy = this.RectOccupy;
            Rectangle rectLeftTop = new Rectangle(rectOccupy.Left - offset, rectOccupy.Top - offset, width, height);
            if (GdiTools.IsIn(point, rectLeftTop))
            {
                return DragType.LeftTop;
            }
            Rectangle rectLeftBottom = new Rectangle(rectOccupy.Left - offset, rectOccupy.Bottom - offset, width, height);
            if (GdiTools.IsIn(point, rectLeftBottom))
            {
                return DragType.LeftBottom;
            }
            Rectangle rectRightBottom = new Rectangle(rectOccupy.Right - offset, rectOccupy.Bottom - offset, width, height);
            if (GdiTools.IsIn(point, rectRightBottom))
            {
                return DragType.RightBottom;
            }
            Rectangle rectRightTop = new Rectangle(rectOccupy.Right - offset, rectOccupy.Top - offset, width, height);
            if (GdiTools.IsIn(point, rectRightTop))
            {
                return DragType.RightTop;
            }
            // The left strip starts offset above the top but is only Height tall, so it ends at
            // Bottom - offset, where the bottom-left square begins.
            Rectangle rectLeft = new Rectangle(rectOccupy.Left - offset, rectOccupy.Top - offset, width, rectOccupy.Height);
            if (GdiTools.IsIn(point, rectLeft))
            {
                return DragType.Left;
            }
            // Bottom strip runs from Left + offset to the right edge.
            Rectangle rectBottom = new Rectangle(rectOccupy.Left + offset, rectOccupy.Bottom - offset, rectOccupy.Width - offset, height);
            if (GdiTools.IsIn(point, rectBottom))
            {
                return DragType.Bottom;
            }
            // The right strip starts at Top rather than Top - offset; points just above Top near
            // the right edge were already taken by the top-right square.
            Rectangle rectRight = new Rectangle(rectOccupy.Right - offset, rectOccupy.Top, width, rectOccupy.Height);
            if (GdiTools.IsIn(point, rectRight))
            {
                return DragType.Right;
            }
            // Top strip spans the frame's width.
            Rectangle rectTop = new Rectangle(rectOccupy.Left, rectOccupy.Top - offset, rectOccupy.Width, height);
            if (GdiTools.IsIn(point, rectTop))
            {
                return DragType.Top;
            }
            // Reached only when no handle matched, so a point within offset of an edge reports
            // that edge even though it is also inside.
            if (GdiTools.IsIn(point, rectOccupy))
            {
                return DragType.In;
            }
            return @out;
        }

        /// <summary>
        /// Moves or resizes form while a drag runs, using the current mouse point from
        /// Global.uiManager. Only Left, Right and In change the form; the corner, Top and Bottom
        /// cases draw preview lines through Global.Controller and leave the form as it is.
        /// </summary>
        public void ChangeFormSize(Form form)
        {
            if (!base.IsDraging)
            {
                return;
            }
            Rectangle rectOccupy = this.RectOccupy;
            Point mousePoint = Global.uiManager.MousePoint;
            // Mouse movement since PreDrag; only the line-drawing cases use dx and dy.
            int dx = mousePoint.X - base.BeginDragMousePoint.X;
            int dy = mousePoint.Y - base.BeginDragMousePoint.Y;
            // DragType was set by PreDrag; Out and any value not listed leave the form unchanged.
            switch (base.DragType)
            {
                case DragType.Left:
                    // The left edge follows the mouse X and the right edge stays, so the width
                    // changes by as much as the left edge moves on this event.
                    form.Width += form.Left - mousePoint.X;
                    form.Left = mousePoint.X;
                    break;

                case DragType.LeftTop:
                {
                    Point point3 = new Point(rectOccupy.Left, rectOccupy.Bottom);
                    Point point4 = new Point(rectOccupy.Left + dx, rectOccupy.Bottom);
                    Global.Controller.DrawLine(ColorDefine.Rectangle, point3, point4, true);
                    point3 = new Point(rectOccupy.Left + dx, rectOccupy.Top + dy);
                    Global.Controller.DrawLine(ColorDefine.Rectangle, point3, point4, true);
                    point4 = new Point(rectOccupy.Right, rectOccupy.Top + dy);
                    Global.Controller.DrawLine(ColorDefine.Rectangle, point3, point4, true);
                    point3 = new Point(rectOccupy.Right, rectOccupy.Top);
                    Global.Controller.DrawLine(ColorDefine.Rectangle, point3, point4, true);
                    break;
                }
                case DragType.LeftBottom:
                {
                    Point point5 = new Point(rectOccupy.Left, rectOccupy.Top);
                    Point point6 = new Point(rectOccupy.Left + dx, rectOccupy.Top);
                    Global.Controller.DrawLine(ColorDefine.Rectangle, point5, point6, true);
                    point5 = new Point(rectOccupy.Left + dx, rectOccupy.Bottom + dy);
                    Global.Controller.DrawLine(ColorDefine.Rectangle, point5, point6, true);
                    point6 = new Point(rectOccupy.Right, rectOccupy.Bottom + dy);
                    Global.Controller.DrawLine(ColorDefine.Rectangle, point5, point6, true);
                    point5 = new Point(rectOccupy.Right, rectOccupy.Bottom);
                    Global.Controller.DrawLine(ColorDefine.Rectangle, point5, point6, true);
                    break;
                }
                // The right edge follows the mouse: with form.Left 100 and mouse X 400 the width
                // becomes 300.
                case DragType.Right:
                    form.Width = mousePoint.X - form.Left;
                    break;

                case DragType.RightTop:
                {
                    Point point7 = new Point(rectOccupy.Left, rectOccupy.Top);
                    Point point8 = new Point(rectOccupy.Left, rectOccupy.Top + dy);
                    Global.Controller.DrawLine(ColorDefine.Rectangle, point7, point8, true);
                    point7 = new Point(rectOccupy.Right + dx, rectOccupy.Top + dy);
                    Global.Controller.DrawLine(ColorDefine.Rectangle, point7, point8, true);
                    point8 = new Point(rectOccupy.Right + dx, rectOccupy.Bottom);
                    Global.Controller.DrawLine(ColorDefine.Rectangle, point7, point8, true);
                    point7 = new Point(rectOccupy.Right, rectOccupy.Bottom);
                    Global.Controller.DrawLine(ColorDefine.Rectangle, point7, point8, true);
                    break;
                }
                case DragType.RightBottom:
                {
                    Point point9 = new Point(rectOccupy.Left, rectOccupy.Bottom);
                    Point point10 = new Point(rectOccupy.Left, rectOccupy.Bottom + dy);
                    Global.Controller.DrawLine(ColorDefine.Rectangle, point9, point10, true);
                    point9 = new Point(rectOccupy.Right + dx, rectOccupy.Bottom + dy);
                    Global.Controller.DrawLine(ColorDefine.Rectangle, point9, point10, true);
                    point10 = new Point(rectOccupy.Right + dx, rectOccupy.Top);
                    Global.Controller.DrawLine(ColorDefine.Rectangle, point9, point10, true);
                    point9 = new Point(rectOccupy.Right, rectOccupy.Top);
                    Global.Controller.DrawLine(ColorDefine.Rectangle, point9, point10, true);
                    break;
                }
                case DragType.Top:
                {
                    Point point11 = new Point(rectOccupy.Left, rectOccupy.Top);
                    Point point12 = new Point(rectOccupy.Left, rectOccupy.Top + dy);
                    Global.Controller.DrawLine(ColorDefine.Rectangle, point11, point12, true);
                    point11 = new Point(rectOccupy.Right, rectOccupy.Top + dy);
                    Global.Controller.DrawLine(ColorDefine.Rectangle, point11, point12, true);
                    point12 = new Point(rectOccupy.Right, rectOccupy.Top);
                    Global.Controller.DrawLine(ColorDefine.Rectangle, point11, point12, true);
                    break;
                }
                case DragType.Bottom:
                {
                    Point point13 = new Point(rectOccupy.Left, rectOccupy.Bottom);
                    Point point14 = new Point(rectOccupy.Left, rectOccupy.Bottom + dy);
                    Global.Controller.DrawLine(ColorDefine.Rectangle, point13, point14, true);
                    point13 = new Point(rectOccupy.Right, rectOccupy.Bottom + dy);
                    Global.Controller.DrawLine(ColorDefine.Rectangle, point13, point14, true);
                    point14 = new Point(rectOccupy.Right, rectOccupy.Bottom);
                    Global.Controller.DrawLine(ColorDefine.Rectangle, point13, point14, true);
                    break;
                }
                // Puts the form's top-left corner at the mouse point itself rather than moving it
                // by dx and dy, so the point where the form was grabbed is not kept under the
                // cursor.
                case DragType.In:
                    form.Left = mousePoint.X;
                    form.Top = mousePoint.Y;
                    break;
            }
        }

        /// <summary>
        /// Draws nothing outside design mode; inside it, the frame is drawn first and the drag
        /// preview on top of it.
        /// </summary>
        public void DrawDragGraphics(BaseLib.BaseController controller)
        {
            if (Global.uiManager.IsDesignMode)
            {
                this.DrawRectangle(controller);
                this.DrawDragLines(controller);
            }
        }

        /// <summary>
        /// Red marks the region whose last IsIn call found the point inside, because IsIn stores
        /// its result in IsActive.
        /// </summary>
        protected void DrawRectangle(BaseLib.BaseController controller)
        {
            Color color = base.IsActive ? Color.Red : ColorDefine.Rectangle;
            controller.DrawRectangle(color, this.RectOccupy, false);
        }

        /// <summary>
        /// Previews the drag result by drawing lines from the frame's fixed edges to the edges
        /// shifted by the mouse movement since PreDrag; together with the frame from DrawRectangle
        /// this shows the new outline. Edge drags use three lines, corner drags four, and an
        /// interior drag redraws the whole frame shifted by dx and dy. It does nothing until
        /// IsDraging is true.
        /// </summary>
        public void DrawDragLines(BaseLib.BaseController controller)
        {
            if (!base.IsDraging)
            {
                return;
            }
            Rectangle rectOccupy = this.RectOccupy;
            Point mousePoint = Global.uiManager.MousePoint;
            int dx = mousePoint.X - base.BeginDragMousePoint.X;
            int dy = mousePoint.Y - base.BeginDragMousePoint.Y;
            switch (base.DragType)
            {
                // Example: dx = -15 draws from (Left, Top) to (Left - 15, Top), down to (Left -
                // 15, Bottom) and back to (Left, Bottom), outlining the strip that EndDrag will
                // add.
                case DragType.Left:
                {
                    Point point3 = new Point(rectOccupy.Left, rectOccupy.Top);
                    Point point4 = new Point(rectOccupy.Left + dx, rectOccupy.Top);
                    controller.DrawLine(ColorDefine.Rectangle, point3, point4, true);
                    point3 = new Point(rectOccupy.Left + dx, rectOccupy.Bottom);
                    controller.DrawLine(ColorDefine.Rectangle, point3, point4, true);
                    point4 = new Point(rectOccupy.Left, rectOccupy.Bottom);
                    controller.DrawLine(ColorDefine.Rectangle, point3, point4, true);
                    break;
                }
                case DragType.LeftTop:
                {
                    Point point5 = new Point(rectOccupy.Left, rectOccupy.Bottom);
                    Point point6 = new Point(rectOccupy.Left + dx, rectOccupy.Bottom);
                    controller.DrawLine(ColorDefine.Rectangle, point5, point6, true);
                    point5 = new Point(rectOccupy.Left + dx, rectOccupy.Top + dy);
                    controller.DrawLine(ColorDefine.Rectangle, point5, point6, true);
                    point6 = new Point(rectOccupy.Right, rectOccupy.Top + dy);
                    controller.DrawLine(ColorDefine.Rectangle, point5, point6, true);
                    point5 = new Point(rectOccupy.Right, rectOccupy.Top);
                    controller.DrawLine(ColorDefine.Rectangle, point5, point6, true);
                    break;
                }
                case DragType.LeftBottom:
                {
                    Point point7 = new Point(rectOccupy.Left, rectOccupy.Top);
                    Point point8 = new Point(rectOccupy.Left + dx, rectOccupy.Top);
                    controller.DrawLine(ColorDefine.Rectangle, point7, point8, true);
                    point7 = new Point(rectOccupy.Left + dx, rectOccupy.Bottom + dy);
                    controller.DrawLine(ColorDefine.Rectangle, point7, point8, true);
                    point8 = new Point(rectOccupy.Right, rectOccupy.Bottom + dy);
                    controller.DrawLine(ColorDefine.Rectangle, point7, point8, true);
                    point7 = new Point(rectOccupy.Right, rectOccupy.Bottom);
                    controller.DrawLine(ColorDefine.Rectangle, point7, point8, true);
                    break;
                }
                case DragType.Right:
                {
                    Point point9 = new Point(rectOccupy.Right, rectOccupy.Top);
                    Point point10 = new Point(rectOccupy.Right + dx, rectOccupy.Top);
                    controller.DrawLine(ColorDefine.Rectangle, point9, point10, true);
                    point9 = new Point(rectOccupy.Right + dx, rectOccupy.Bottom);
                    controller.DrawLine(ColorDefine.Rectangle, point9, point10, true);
                    point10 = new Point(rectOccupy.Right, rectOccupy.Bottom);
                    controller.DrawLine(ColorDefine.Rectangle, point9, point10, true);
                    break;
                }
                case DragType.RightTop:
                {
                    Point point11 = new Point(rectOccupy.Left, rectOccupy.Top);
                    Point point12 = new Point(rectOccupy.Left, rectOccupy.Top + dy);
                    controller.DrawLine(ColorDefine.Rectangle, point11, point12, true);
                    point11 = new Point(rectOccupy.Right + dx, rectOccupy.Top + dy);
                    controller.DrawLine(ColorDefine.Rectangle, point11, point12, true);
                    point12 = new Point(rectOccupy.Right + dx, rectOccupy.Bottom);
                    controller.DrawLine(ColorDefine.Rectangle, point11, point12, true);
                    point11 = new Point(rectOccupy.Right, rectOccupy.Bottom);
                    controller.DrawLine(ColorDefine.Rectangle, point11, point12, true);
                    break;
                }
                case DragType.RightBottom:
                {
                    Point point13 = new Point(rectOccupy.Left, rectOccupy.Bottom);
                    Point point14 = new Point(rectOccupy.Left, rectOccupy.Bottom + dy);
                    controller.DrawLine(ColorDefine.Rectangle, point13, point14, true);
                    point13 = new Point(rectOccupy.Right + dx, rectOccupy.Bottom + dy);
                    controller.DrawLine(ColorDefine.Rectangle, point13, point14, true);
                    point14 = new Point(rectOccupy.Right + dx, rectOccupy.Top);
                    controller.DrawLine(ColorDefine.Rectangle, point13, point14, true);
                    point13 = new Point(rectOccupy.Right, rectOccupy.Top);
                    controller.DrawLine(ColorDefine.Rectangle, point13, point14, true);
                    break;
                }
                case DragType.Top:
                {
                    Point point15 = new Point(rectOccupy.Left, rectOccupy.Top);
                    Point point16 = new Point(rectOccupy.Left, rectOccupy.Top + dy);
                    controller.DrawLine(ColorDefine.Rectangle, point15, point16, true);
                    point15 = new Point(rectOccupy.Right, rectOccupy.Top + dy);
                    controller.DrawLine(ColorDefine.Rectangle, point15, point16, true);
                    point16 = new Point(rectOccupy.Right, rectOccupy.Top);
                    controller.DrawLine(ColorDefine.Rectangle, point15, point16, true);
                    break;
                }
                case DragType.Bottom:
                {
                    Point point17 = new Point(rectOccupy.Left, rectOccupy.Bottom);
                    Point point18 = new Point(rectOccupy.Left, rectOccupy.Bottom + dy);
                    controller.DrawLine(ColorDefine.Rectangle, point17, point18, true);
                    point17 = new Point(rectOccupy.Right, rectOccupy.Bottom + dy);
                    controller.DrawLine(ColorDefine.Rectangle, point17, point18, true);
                    point18 = new Point(rectOccupy.Right, rectOccupy.Bottom);
                    controller.DrawLine(ColorDefine.Rectangle, point17, point18, true);
                    break;
                }
                case DragType.In:
                {
                    Rectangle rect = D2DTools.AddXY(rectOccupy, dx, dy);
                    controller.DrawRectangle(ColorDefine.Rectangle, rect, true);
                    break;
                }
            }
        }

        /// <summary>
        /// Ends the drag and applies the mouse movement since PreDrag: edge and corner drags change
        /// the margins on the dragged sides, and an interior drag changes XOffset and YOffset. Left
        /// and top margins subtract the movement while right and bottom margins add it, so moving
        /// any edge outward grows its margin. The change is kept, and the schema saved through
        /// Global.CurSchema, only when RectOccupy stays at least 10 by 10.
        /// </summary>
        public void EndDrag()
        {
            base.IsPreDrag = false;
            base.IsDraging = false;
            Point mousePoint = Global.uiManager.MousePoint;
            // The old margins are kept so that a drag which would shrink the region too far can be
            // undone below.
            int spaceLeft = this.SpaceLeft;
            int spaceTop = this.SpaceTop;
            int spaceRight = this.SpaceRight;
            int spaceBottom = this.SpaceBottom;
            int dx = mousePoint.X - base.BeginDragMousePoint.X;
            int dy = mousePoint.Y - base.BeginDragMousePoint.Y;
            switch (base.DragType)
            {
                case DragType.Left:
                    // Mouse moving left gives a negative dx, so the left margin grows. Example:
                    // dx = -15 on a margin of 5 makes it 20.
                    this.SpaceLeft -= dx;
                    break;

                case DragType.LeftTop:
                    this.SpaceLeft -= dx;
                    this.SpaceTop -= dy;
                    break;

                case DragType.LeftBottom:
                    this.SpaceLeft -= dx;
                    this.SpaceBottom += dy;
                    break;

                case DragType.Right:
                    // Example: SpaceRight 0 and dx = 30 give 30, widening RectOccupy by 30.
                    this.SpaceRight += dx;
                    break;

                case DragType.RightTop:
                    this.SpaceRight += dx;
                    this.SpaceTop -= dy;
                    break;

                case DragType.RightBottom:
                    this.SpaceRight += dx;
                    this.SpaceBottom += dy;
                    break;

                case DragType.Top:
                    this.SpaceTop -= dy;
                    break;

                case DragType.Bottom:
                    this.SpaceBottom += dy;
                    break;

                // Moving changes the offsets and leaves the margins, so the region keeps its size.
                case DragType.In:
                    this.XOffset += dx;
                    this.YOffset += dy;
                    break;
            }
            // Example: RectOwn 100 wide with no margins and a Right drag with dx = -95 leave a
            // width of 5, so the old margins come back and nothing is saved. Offsets are not
            // restored; because a move does not change the size, an In drag passes or fails this
            // check just as the region did before the drag.
            if ((this.RectOccupy.Width < 10) || (this.RectOccupy.Height < 10))
            {
                this.SpaceLeft = spaceLeft;
                this.SpaceRight = spaceRight;
                this.SpaceTop = spaceTop;
                this.SpaceBottom = spaceBottom;
            }
            else
            {
                Global.CurSchema.Save();
            }
        }

        /// <summary>
        /// Tests pt against RectOccupy with the given tolerance and stores the result in IsActive,
        /// which chooses the frame colour in DrawRectangle. Unlike GetDragType, pt is used as
        /// given, without subtracting BasePointDesktop.
        /// </summary>
        public bool IsIn(Point pt, int offset = 1)
        {
            return (base.IsActive = D2DTools.IsInclude(this.RectOccupy, pt, offset));
        }

        /// <summary>
        /// Reads the child element called name; if it is missing, the result has zero offsets and
        /// margins, a zero RectAuto and IsShow true.
        /// </summary>
        public static LuckyLayout LoadFromXml(XmlNode parentNode, string name = "Layout")
        {
            LuckyLayout ll = new LuckyLayout();
            XmlNode node = parentNode.SelectSingleNode(name);
            if (node != null)
            {
                ll.RectAuto = Xml.ReadRectangleNode(node, "RectAuto");
                ll.XOffset = Xml.ReadIntAttributeValue(node, "XOffset", 0);
                ll.YOffset = Xml.ReadIntAttributeValue(node, "YOffset", 0);
                ll.SpaceTop = Xml.ReadIntAttributeValue(node, "SpaceTop", 0);
                ll.SpaceBottom = Xml.ReadIntAttributeValue(node, "SpaceBottom", 0);
                ll.SpaceLeft = Xml.ReadIntAttributeValue(node, "SpaceLeft", 0);
                ll.SpaceRight = Xml.ReadIntAttributeValue(node, "SpaceRight", 0);
                // Here false is passed for IsShow, while a missing element yields true below, so
                // the two fallbacks differ.
                ll.IsShow = Xml.ReadBoolAttributeValue(node, "IsShow", false);
                return ll;
            }
            // These assignments match what the constructor already gives.
            ll.XOffset = 0;
            ll.YOffset = 0;
            ll.SpaceTop = 0;
            ll.SpaceBottom = 0;
            ll.SpaceLeft = 0;
            ll.SpaceRight = 0;
            ll.IsShow = true;
            return ll;
        }

        /// <summary>
        /// Records where the drag began and which part was hit. EndDrag, DrawDragLines and
        /// ChangeFormSize measure dx and dy from BeginDragMousePoint and branch on DragType, so
        /// this must run first. It sets only IsPreDrag; the drawing and resizing methods stay idle
        /// until IsDraging is true, which this class does not set.
        /// </summary>
        public void PreDrag(Point ptMousePoint, int offset = 1)
        {
            base.IsPreDrag = true;
            base.BeginDragPoint = new Point(this.XOffset, this.YOffset);
            base.BeginDragMousePoint = ptMousePoint;
            base.DragType = this.GetDragType(ptMousePoint, offset);
        }

        /// <summary>
        /// Builds an element with the names LoadFromXml reads but does not attach it; the caller
        /// must append it, as LuckyPrizeImage.SaveToXml does. OrigWidth, OrigHeight and
        /// BasePointDesktop are not written.
        /// </summary>
        public XmlNode SaveToXml(XmlDocument document, string name = "Layout")
        {
            XmlNode xmlNode = document.CreateElement(name);
            Xml.WriteRectangleNode(document, xmlNode, "RectAuto", this.RectAuto);
            Xml.WriteIntAttributeValue(document, xmlNode, "XOffset", this.XOffset);
            Xml.WriteIntAttributeValue(document, xmlNode, "YOffset", this.YOffset);
            Xml.WriteIntAttributeValue(document, xmlNode, "SpaceTop", this.SpaceTop);
            Xml.WriteIntAttributeValue(document, xmlNode, "SpaceBottom", this.SpaceBottom);
            Xml.WriteIntAttributeValue(document, xmlNode, "SpaceLeft", this.SpaceLeft);
            Xml.WriteIntAttributeValue(document, xmlNode, "SpaceRight", this.SpaceRight);
            Xml.WriteBoolAttributeValue(document, xmlNode, "IsShow", this.IsShow);
            return xmlNode;
        }

        /// <summary>
        /// RectAuto moved by the offsets, at the same size. Example: RectAuto (100,50,200,80) with
        /// offsets 10 and -5 gives (110,45,200,80).
        /// </summary>
        public Rectangle RectOwn
        {
            get
            {
                return new Rectangle(this.RectAuto.Left + this.XOffset, this.RectAuto.Top + this.YOffset, this.RectAuto.Width, this.RectAuto.Height);
            }
        }

        /// <summary>
        /// RectOwn grown outward by the four margins. Example: RectOwn (110,45,200,80) with left 5,
        /// top 4, right 6 and bottom 2 gives (105,41,211,86).
        /// </summary>
        public Rectangle RectOccupy
        {
            get
            {
                return new Rectangle(this.RectOwn.Left - this.SpaceLeft, this.RectOwn.Top - this.SpaceTop, (this.RectOwn.Width + this.SpaceLeft) + this.SpaceRight, (this.RectOwn.Height + this.SpaceTop) + this.SpaceBottom);
            }
        }
    }
}
