/*
 * Drives the draw window's design mode through DrawTests.Run, feeding mouse events by reflection
 * and then checking area rectangles, the scheme file saved to disk and the design toolbar. Mouse
 * and Drag turn a point on the canvas into the protected OnMouseDown, OnMouseMove and OnMouseUp
 * calls the window receives from Windows. Saved reloads the current scheme's XML file, so each
 * check compares the live layout with what was written. The move-and-resize test puts the title
 * layout back and saves it again when it ends.
 */
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Obremex.LuckyDraw;
using Xunit;
using AppGlobal = Obremex.CommonLib.App.Global;
using DrawGlobal = Obremex.LuckyDraw.Global;

namespace LuckyDraw.Tests
{
    /// <summary>
    /// Design mode of the draw window: areas moved and resized with the mouse, automatic layout,
    /// and the design toolbar.
    /// </summary>
    [Collection("db")]
    public class DesignTests
    {
        /// <summary>
        /// Puts the pointer on a point of the canvas and hands the window the mouse event there.
        /// </summary>
        static void Mouse(MainForm form, string what, int x, int y)
        {
            // Moves the real screen pointer as well, so the pointer position and the event's
            // coordinates agree.
            Cursor.Position = form.PointToScreen(new Point(x, y));
            // OnMouseDown, OnMouseMove and OnMouseUp are protected on Control, hence the
            // reflection with NonPublic | Instance.
            typeof(Control).GetMethod("OnMouse" + what, BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(form, new object[] { new MouseEventArgs(MouseButtons.Left, 1, x, y, 0) });
        }

        /// <summary>
        /// A press at (x, y) and a release dx, dy away, with no move events between them.
        /// </summary>
        static void Drag(MainForm form, int x, int y, int dx, int dy)
        {
            Mouse(form, "Down", x, y);
            Mouse(form, "Up", x + dx, y + dy);
        }

        static Obremex.LuckyDraw.Schema.Schema Saved()
        {
            // Reads the file the scheme saved itself to, not the copy held in memory.
            return Obremex.LuckyDraw.Schema.Schema.LoadFromXml(Application.StartupPath + "/Schema/" + DrawGlobal.CurSchema.Name);
        }

        [Fact]
        public void AreaIsMovedAndResizedWithTheMouseAndSaved()
        {
            DrawTests.Run(form =>
            {
                form.DoCmd("DesignMode");
                LuckyLayout title = DrawGlobal.CurSchema.Title.Layout;
                LuckyLayout old = title.Clone();
                Rectangle r = title.RectOccupy;
                // Grabbing the middle of the title area moves it; e.g. r at (100, 50) becomes
                // (130, 90) with the same size.
                Drag(form, r.X + r.Width / 2, r.Y + r.Height / 2, 30, 40);
                Assert.Equal(new Rectangle(r.X + 30, r.Y + 40, r.Width, r.Height), title.RectOccupy);

                r = title.RectOccupy;
                // Two pixels inside the right edge is expected to be a resize handle, shown by the
                // SizeWE cursor.
                Mouse(form, "Move", r.Right - 2, r.Y + r.Height / 2);
                Assert.Equal(Cursors.SizeWE, form.Cursor);
                Drag(form, r.Right - 2, r.Y + r.Height / 2, 25, 0);
                Assert.Equal(new Rectangle(r.X, r.Y, r.Width + 25, r.Height), title.RectOccupy);
                // The scheme file, loaded again, has the area where it was left.
                Assert.Equal(title.RectOccupy, Saved().Title.Layout.RectOccupy);

                // A frame made narrower than 10 pixels is refused.
                r = title.RectOccupy;
                // Dragging the right edge left by the full width would leave a width of about 2;
                // the area is expected to keep its old rectangle.
                Drag(form, r.Right - 2, r.Y + r.Height / 2, -r.Width, 0);
                Assert.Equal(r, title.RectOccupy);
                // Restores and saves the title layout, as Run reopens this same scheme file for
                // later tests.
                title.CopyFrom(old);
                DrawGlobal.CurSchema.Save();
            });
        }

        [Fact]
        public void AutoLayoutPlacesTheAreasInsideTheCanvas()
        {
            DrawTests.Run(form =>
            {
                var schema = DrawGlobal.CurSchema;
                // Pushes the title far outside the window so the layout has something to pull back
                // in.
                schema.Title.Layout.XOffset = 5000;
                form.DoCmd("AutoLayout");
                foreach (LuckyLayout layout in new[] { schema.Title.Layout, schema.SubTitle.Layout, schema.Logo.Layout,
                    schema.LuckyItemTitle.Layout, schema.ScrollArea.Layout, schema.ResultArea.Layout, schema.Button.Layout,
                    schema.TimeArea.Layout, schema.ResultInOverArea.Layout })
                {
                    // The rectangle's text is the assertion message, so a failure names the area
                    // that fell outside.
                    Assert.True(form.ClientRectangle.Contains(layout.RectOccupy), layout.RectOccupy.ToString());
                }
                Assert.Equal(schema.Title.Layout.RectOccupy, Saved().Title.Layout.RectOccupy);
            });
        }

        /// <summary>
        /// Clicks the toolbar's hide button and gives the question the answer.
        /// </summary>
        static void ClickHide(Form toolbar, DialogResult answer)
        {
            // PerformClick below blocks while the question is shown in a modal loop; this timer
            // still ticks inside that loop and answers it.
            Timer timer = new Timer() { Interval = 300 };
            timer.Tick += (s, e) =>
            {
                // Sets DialogResult on every open modal form, which closes it and lets
                // PerformClick return.
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                {
                    timer.Stop();
                    f.DialogResult = answer;
                }
            };
            timer.Start();
            ((Button)toolbar.Controls["btnHideTaskBar"]).PerformClick();
            // Disposed only after the click returns, once the question has been answered.
            timer.Dispose();
        }

        [Fact]
        public void ToolbarIsHiddenAndShownAgainFromTheRightClickMenu()
        {
            DrawTests.Run(form =>
            {
                // The window owns exactly one DesignForm, its design toolbar.
                Form toolbar = form.OwnedForms.OfType<DesignForm>().Single();
                Assert.True(toolbar.Visible);

                // Answering No keeps the toolbar shown.
                ClickHide(toolbar, DialogResult.No);
                Assert.True(toolbar.Visible);

                ClickHide(toolbar, DialogResult.Yes);
                Assert.False(toolbar.Visible);
                // A Yes hides the toolbar and stores the choice in config.
                Assert.True(AppGlobal.config.getBoolValue("IsHideTaskBar", false));

                // The context menu item captioned 显示任务栏 is expected to show the toolbar again and
                // clear the stored flag.
                form.ContextMenuStrip.Items.Cast<ToolStripItem>().Single(i => i.Text == "显示任务栏").PerformClick();
                Assert.True(toolbar.Visible);
                Assert.False(AppGlobal.config.getBoolValue("IsHideTaskBar", true));
            });
        }
    }
}
