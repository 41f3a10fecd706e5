/*
 * Secondary window that keeps drawing the winners of the current schema. A 10 ms timer first calls
 * follow_schema, which moves the eventUI subscription to whatever schema Global.CurSchema now
 * holds, and then redraws. A "settting.changed" event rebuilds lra, a cloned result area stretched
 * over the whole panel, refills the local scene from the shared one, and resets the controller.
 * Mouse handlers let the panel drag the window, merge the main form's context menu on right click,
 * and pass left clicks to the scene.
 */
using BaseLib;

using System;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;

using Obremex.CommonLib;

using Obremex.LuckyDraw.Schema;

namespace Obremex.LuckyDraw {
    public partial class ResultScrollForm : Form {
        //由主窗体传入控制对象
        private MainForm mainForm;
        /// <summary>
        /// Stays null until the first redraw creates it and initialises it against panelResult and
        /// the global managers.
        /// </summary>
        private UIController Controller;
        //显示的布局
        private BaseLib.LuckyResultArea lra;

        NewResultScene resultScence = new NewResultScene();

        public ResultScrollForm(MainForm form) {
            mainForm = form;
            // 初始化
            this.InitializeComponent();
        }


        private void ResultScrollForm_Load(object sender, EventArgs e) {
            this.lra = Global.CurSchema.ResultArea.Clone();
            follow_schema();

            timerMonitor.Interval = 10;
            timerMonitor.Start();
        }

        private Schema.Schema schema;
        /// <summary>
        /// Listens to the scheme on screen. A reset or a scheme switch loads a new one, which is
        /// then followed and its results loaded.
        /// </summary>
        private void follow_schema() {
            // Compares by reference, so the same schema object means there is nothing to rebind.
            // This runs on every timer tick, so it must stay cheap.
            if(schema == Global.CurSchema)
                return;
            if(schema != null)
                schema.eventUI -= CurSchema_eventUI;
            schema = Global.CurSchema;
            schema.eventUI += CurSchema_eventUI;
            CurSchema_eventUI("settting.changed");
        }
        private void panelResult_Paint(object sender, PaintEventArgs e) {
            this.redraw();
        }

        public void LoadData() {
            //复制一份layout，以免查看完一等奖界面时把对象改了
            this.lra = Global.CurSchema.ResultArea.Clone();
            // Pointing RectAuto at the panel's client area and zeroing every offset and margin
            // makes the result area fill the panel exactly.
            this.lra.Layout.RectAuto = panelResult.ClientRectangle;
            this.lra.Layout.YOffset = 0;
            this.lra.Layout.XOffset = 0;
            this.lra.Layout.SpaceLeft = 0;
            this.lra.Layout.SpaceRight = 0;
            this.lra.Layout.SpaceTop = 0;
            this.lra.Layout.SpaceBottom = 0;
        }


        /// <summary>
        /// UI改变的处理
        /// </summary>
        /// <param name="cmd">命令</param>
        /// <returns>返回</returns>
        private object CurSchema_eventUI(string cmd) {
            switch(cmd) {
                case "settting.changed":
                    LoadData();

                    resultScence.ShowResults.Clear();
                    // With IsShowAllResults set, every shared result is shown. Otherwise only the
                    // first result whose item Number equals the current item's is shown: for
                    // results of items 1, 2, 2 with current item 2, just the first item-2 result.
                    // Nothing is shown when no item is current.
                    if(this.lra.IsShowAllResults)
                        resultScence.ShowResults.AddRange(Global.schemaManager.NewResultScene.ShowResults);
                    else {
                        foreach(LuckyResult result in Global.schemaManager.NewResultScene.ShowResults) {
                            if(Global.CurSchema.CurrentLuckyItem != null) {
                                if(result.LuckyItem.Number == Global.CurSchema.CurrentLuckyItem.Number) {
                                    resultScence.ShowResults.Add(result);
                                    break;
                                }
                            }
                        }
                    }
                    // The scene and the controller are reset only once the controller exists;
                    // before that, the first redraw sets the controller up.
                    if(Controller != null) {
                        resultScence.reset();
                        Controller.Reset(panelResult, panelResult.Width, panelResult.Height);
                    }
                    break;

            }
            return null;
        }
        private void redraw() {
            // Any exception ends the frame quietly, and the timer's next tick draws again.
            try {
                if(Controller == null) {
                    Controller = new UIController();
                    Controller.Init(panelResult, Global.uiManager, Global.schemaManager);
                }
                Controller.BeginDraw();

                // The background comes from the schema's own ResultArea, not from the clone, so a
                // colour picked from the menu shows on the next frame.
                Controller.FillRectangle(Global.CurSchema.ResultArea.BackgroundColor, new RectangleF(0, 0, panelResult.Width, panelResult.Height));
                this.lra.Layout.RectAuto = panelResult.ClientRectangle;
                Global.CurSchema.DrawResultInRect(Controller, resultScence, lra);
                Controller.EndDraw();
            }
            catch(Exception) {
                //异常忽略
            }
        }



        private void timerMonitor_Tick(object sender, EventArgs e) {
            // Following the schema before drawing means a swapped schema is subscribed to and its
            // results loaded before the frame is drawn.
            follow_schema();
            this.redraw();
        }

        private void ResultScrollForm_ResizeEnd(object sender, EventArgs e) {
        }

        private void tsmiBackgroudColor_Click(object sender, EventArgs e) {
            ColorDialog colorDialog = new ColorDialog();
            colorDialog.AllowFullOpen = true;
            colorDialog.AnyColor = true;
            colorDialog.FullOpen = true;
            colorDialog.ShowHelp = true;
            colorDialog.Color = Global.CurSchema.ResultArea.BackgroundColor;
            if(colorDialog.ShowDialog() == DialogResult.OK) {
                // Changes the shared schema in memory without saving it, then reloads so this
                // window picks up the change.
                Global.CurSchema.ResultArea.BackgroundColor = colorDialog.Color;
                this.CurSchema_eventUI("settting.changed");
            }
            colorDialog.Dispose();
        }

        private void tsmiLayout_Click(object sender, EventArgs e) {

        }

        private void close(object sender, EventArgs args) {
            this.Close();
        }
        private void panelResult_MouseClick(object sender, MouseEventArgs e) {
            if(e.Button == MouseButtons.Right) {
                // Copies check marks by item Name from the main form's menu onto this form's items
                // that have the same name.
                ContextMenuStrip cms = this.mainForm.getMenu("ResultArea");
                foreach(ToolStripMenuItem item in cms.Items) {
                    ToolStripMenuItem mi = (ToolStripMenuItem)this.cmsMenu.Items[item.Name];
                    if(mi != null) {
                        mi.Checked = item.Checked;
                    }
                }
                // On the first right click, the main form's items move here. Adding a
                // ToolStripItem to another strip takes it out of its former collection, so the
                // loop drains cms, and the counter caps it at 21 moves. The close item then marks
                // the merge as done.
                if(!this.cmsMenu.Items.ContainsKey("close")) {
                    int i = 1;
                    while(cms.Items.Count > 0) {
                        this.cmsMenu.Items.Add(cms.Items[0]);
                        if(i++ > 20)
                            break;
                    }
                    ToolStripMenuItem tsmiClose = new ToolStripMenuItem("关闭", null, new EventHandler(this.close));
                    tsmiClose.Name = "close";
                    this.cmsMenu.Items.Add(tsmiClose);
                }
                this.cmsMenu.Show(Control.MousePosition);
                return;
            } else if(e.Button == MouseButtons.Left) {
                // Passes the mouse's screen position to the scene, together with the window and
                // panel bounds.
                resultScence.switch_stop(Control.MousePosition, this.DesktopBounds, this.panelResult.Bounds);
            }
        }

        private void cmsMenu_Opening(object sender, CancelEventArgs e) {

        }

        private bool isMouseDown = false;
        private Point FormLocation;
        private Point mouseOffset;

        private void panelResult_MouseDown(object sender, MouseEventArgs e) {
            if(e.Button == MouseButtons.Left) {
                isMouseDown = true;
                FormLocation = this.Location;
                mouseOffset = Control.MousePosition;
            }
        }

        private void panelResult_MouseMove(object sender, MouseEventArgs e) {
            int _x = 0;
            int _y = 0;

            if(isMouseDown) {
                Point pt = Control.MousePosition;

                // The form moves by as much as the mouse has. For example, with the mouse starting
                // at (100,100), the form at (50,50) and the mouse now at (130,90), _x is -30 and
                // _y is 10, so the form goes to (80,40).
                _x = mouseOffset.X - pt.X;
                _y = mouseOffset.Y - pt.Y;
                this.Location = new Point(FormLocation.X - _x, FormLocation.Y - _y);
            }
        }

        private void panelResult_MouseUp(object sender, MouseEventArgs e) {
            this.isMouseDown = false;
        }

        private void panelResult_SizeChanged(object sender, EventArgs e) {
            if(lra != null) {
                lra.Layout.RectAuto=this.RectangleToScreen(this.panelResult.ClientRectangle);
            }
            // The reload replaces lra with a fresh clone sized to the panel and resets the
            // controller to the new width and height.
            this.CurSchema_eventUI("settting.changed");
        }

        private void tsmiShowOrHideTitle_Click(object sender, EventArgs e) {
            if(this.FormBorderStyle == FormBorderStyle.None) {
                this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
            } else {
                this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            }
        }

        private void tsmiHighestShow_Click(object sender, EventArgs e) {
            // Uses the full bounds of the screen under the mouse, so the height includes areas
            // such as the taskbar.
            Screen currentScreen = Screen.FromPoint(Control.MousePosition);
            this.Height = currentScreen.Bounds.Height;
        }

        private void ResultScrollForm_FormClosed(object sender, FormClosedEventArgs e) {
            // A new delegate with the same target and method compares equal, so this removes the
            // subscription. The timer is stopped so no redraw runs after closing.
            schema.eventUI -= new Schema.Schema.Handler(CurSchema_eventUI);
            this.timerMonitor.Stop();
        }

    }
}
