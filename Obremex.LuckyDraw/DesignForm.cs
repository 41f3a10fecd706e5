/*
 * A borderless toolbar strip that is 90% opaque and has no taskbar button. Most of its buttons and
 * menu items pass a command string to the owning MainForm through DoCmd, and the form does no
 * other work for them. When the form loads, update_ui fills the right-hand label with either the
 * trial notice or the licence tier, both read from Global, and it shows or hides the login button
 * to match. The hide button saves a flag in config and then hides the form. ParentForm must be set
 * before the user can click, because the exit, auto-layout, restart, login, system-setting and
 * checkbox handlers call it with no null check.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Obremex.CommonLib;
using Obremex.CommonLib.App;

namespace Obremex.LuckyDraw
{
    /// <summary>
    /// 设计工具栏
    /// </summary>
    public class DesignForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// This public field hides the inherited ContainerControl.ParentForm property, so any code
        /// that reads ParentForm through a DesignForm reference gets this field and not the
        /// framework's value.
        /// </summary>
        public MainForm ParentForm = null;
        private System.ComponentModel.IContainer components;
        private Button btnHideTaskBar;
        private Button btnLISetting;
        private Button btnNameManage;
        private Button btnControl;
        private CheckBox cbxIsVisual;
        private Button btnMore;
        private ContextMenuStrip cmsMore;
        private ToolStripMenuItem tsmiExit;
        private Label lblTrialTip;
        private Button btnBuyForm;
        private ContextMenuStrip cmsBuy;
        private ToolStripMenuItem tsmiOfficalBuy;
        private ToolStripMenuItem 淘宝购买ToolStripMenuItem;
        private Button btnAutoLayout;
        private Button btnReset;
        private ToolStripMenuItem tsmiSystemSetting;

        public DesignForm()
        {
            //
            // Windows 窗体设计器支持所必需的
            //
            InitializeComponent();
            // Keeps the toolbar from adding its own taskbar button. Set before the window exists:
            // changing it later makes a new window and leaves the old one standing under Mono.
            this.ShowInTaskbar = false;
        }

        private void btnExitDesignMode_Click(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Shows either the trial limits or the licensed tier, then places the label just left of
        /// the buy button.
        /// </summary>
        public void update_ui()
        {
            string text = "";
            // AutoSize is turned on only in this branch. In the licensed branch the label keeps
            // the width it already has, so the later Left calculation uses that width.
            if (Obremex.CommonLib.App.Global.IsTrial)
            {
                text = "试用版：最多30个人、无特殊功能，解除限制需购买注册，点界面右上方可购买、了解";
                lblTrialTip.Text = text;
                lblTrialTip.AutoSize = true;
                btnBuyForm.Visible = true;
            }
            else
            {
                string str = "";
                // "All" shows the same tier text as "Professional". Any other serial string asks
                // the user to download the latest version.
                switch (Obremex.CommonLib.App.Global.Serial)
                {
                    case "Basic":
                        str = "授权系列：基础版";
                        break;
                    case "All":
                    case "Professional":
                        str = "授权系列：专业版";
                        break;
                    case "Enterprise":
                        str = "授权系列：企业版";
                        break;
                    default:
                        str = "未能识别，请到官网下载最新版本";
                        break;
                }
                // Formatting with "{0}" leaves str as it is, so text ends up holding exactly the
                // tier string.
                text = string.Format("{0}", str);
                btnBuyForm.Visible = false;
            }
            // The text is set before Width is read, because with AutoSize on the width follows the
            // text. For example, with btnBuyForm.Left 884 and a label width of 401, Left becomes
            // 884-401-10 = 473.
            lblTrialTip.Text = text;
            lblTrialTip.Left = btnBuyForm.Left - lblTrialTip.Width - 10;
            // A long tip reaches over the buttons on its left; it stays behind them so they can
            // still be clicked.
            lblTrialTip.SendToBack();
        }
        private void btnBaseSetting_Click(object sender, EventArgs e)
        {
        }

        private void btnLISetting_Click(object sender, EventArgs e)
        {
            // The settings, name-list and console handlers check ParentForm first and do nothing
            // until it is assigned.
            if (ParentForm == null) return;
            ParentForm.DoCmd("Setting");
        }

        private void DesignForm_Load(object sender, EventArgs e)
        {
            // update_ui runs here, after InitializeComponent has created the label and buy button,
            // because it reads and moves both of them.
            update_ui();
        }

        private void btnNameManage_Click(object sender, EventArgs e)
        {
            if (ParentForm == null) return;
            ParentForm.DoCmd("NameManage");


        }

        private void btnControl_Click(object sender, EventArgs e)
        {
            if (ParentForm == null) return;
            // Command names go to DoCmd as literal strings, so this one must keep the spelling
            // "Controll".
            ParentForm.DoCmd("Controll");
        }

        private void cbxIsVisual_CheckedChanged(object sender, EventArgs e)
        {
            // CheckedChanged fires on both checking and unchecking. The same command is sent each
            // time, and the checkbox state itself is never passed to MainForm.
            ParentForm.DoCmd("DesignMode");
        }

        private void cbxHideBar_CheckedChanged(object sender, EventArgs e)
        {
           
        }

        private void btnMore_Click(object sender, EventArgs e)
        {
            // The point is in btnMore's own coordinates. X = 12-12 = 0 lines the menu up with the
            // button's left edge, and Y = -cmsMore.Height puts the menu above the button.
            cmsMore.Show(btnMore, new Point(btnMore.Left - 12, -cmsMore.Height));
        }

        private void tsmiExit_Click(object sender, EventArgs e)
        {
            // The exit request goes to MainForm instead of closing this toolbar, so MainForm
            // decides how the program ends.
            ParentForm.DoCmd("Exit");
        }

        private void btnHideTaskBar_Click(object sender, EventArgs e)
        {
            // Answering No returns before anything is saved or hidden.
            if (MessageBox.Show("任务栏便于抽奖活动的设计，如为设计阶段建议不要关闭。\n\n关闭前请牢记重新显示任务栏的方法：鼠标右键->勾选“显示任务栏”", "确定要关闭任务栏吗？", MessageBoxButtons.YesNo) == DialogResult.No)
            {
                return;
            }
            // The flag is stored in config so the toolbar stays hidden later. The message above
            // tells the user how to show it again.
            Obremex.CommonLib.App.Global.config.setBoolValue("IsHideTaskBar", true);
            // Hide keeps the form object and its controls alive, so the form can be shown again
            // without being rebuilt.
            this.Hide();
            // Gives focus back to the main form once the toolbar is hidden.
            if(ParentForm != null) ParentForm.Activate();

        }

        private void btnAutoLayout_Click(object sender, EventArgs e)
        {
            ParentForm.DoCmd("AutoLayout");
        }

        private void btnReset_Click(object sender, EventArgs e)
        {
            ParentForm.DoCmd("Restart");
        }

        private void btnBuyForm_Click(object sender, EventArgs e)
        {
            ParentForm.DoCmd("Login");
        }

        private void tsmiSystemSetting_Click(object sender, EventArgs e)
        {
            ParentForm.DoCmd("SystemSetting");
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The two context menus were created with this.components as their container, so
            // disposing components also releases both menus.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The controls are placed at fixed pixel positions in a 989 by 28 client area. The command
        /// buttons are anchored left, and the label, login and hide buttons are anchored right, so
        /// a wider form pushes the right group outward. lblTrialTip is added to Controls first, and
        /// update_ui later sends it to the back.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DesignForm));
            this.btnHideTaskBar = new System.Windows.Forms.Button();
            this.btnLISetting = new System.Windows.Forms.Button();
            this.btnNameManage = new System.Windows.Forms.Button();
            this.btnControl = new System.Windows.Forms.Button();
            this.cbxIsVisual = new System.Windows.Forms.CheckBox();
            this.btnMore = new System.Windows.Forms.Button();
            this.cmsMore = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiExit = new System.Windows.Forms.ToolStripMenuItem();
            this.lblTrialTip = new System.Windows.Forms.Label();
            this.btnBuyForm = new System.Windows.Forms.Button();
            this.cmsBuy = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiOfficalBuy = new System.Windows.Forms.ToolStripMenuItem();
            this.淘宝购买ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.btnAutoLayout = new System.Windows.Forms.Button();
            this.btnReset = new System.Windows.Forms.Button();
            this.tsmiSystemSetting = new System.Windows.Forms.ToolStripMenuItem();
            this.cmsMore.SuspendLayout();
            this.cmsBuy.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnHideTaskBar
            // 
            this.btnHideTaskBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.btnHideTaskBar.Image = ((System.Drawing.Image)(resources.GetObject("btnHideTaskBar.Image")));
            this.btnHideTaskBar.Location = new System.Drawing.Point(953, 5);
            this.btnHideTaskBar.Name = "btnHideTaskBar";
            this.btnHideTaskBar.Size = new System.Drawing.Size(31, 20);
            this.btnHideTaskBar.TabIndex = 1;
            this.btnHideTaskBar.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnHideTaskBar.UseVisualStyleBackColor = true;
            this.btnHideTaskBar.Click += new System.EventHandler(this.btnHideTaskBar_Click);
            // 
            // btnLISetting
            // 
            this.btnLISetting.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.btnLISetting.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnLISetting.Location = new System.Drawing.Point(63, 5);
            this.btnLISetting.Name = "btnLISetting";
            this.btnLISetting.Size = new System.Drawing.Size(70, 20);
            this.btnLISetting.TabIndex = 1;
            this.btnLISetting.Text = "方案设置";
            this.btnLISetting.UseVisualStyleBackColor = true;
            this.btnLISetting.Click += new System.EventHandler(this.btnLISetting_Click);
            // 
            // btnNameManage
            // 
            this.btnNameManage.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.btnNameManage.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnNameManage.Location = new System.Drawing.Point(139, 5);
            this.btnNameManage.Name = "btnNameManage";
            this.btnNameManage.Size = new System.Drawing.Size(70, 20);
            this.btnNameManage.TabIndex = 1;
            this.btnNameManage.Text = "名单管理";
            this.btnNameManage.UseVisualStyleBackColor = true;
            this.btnNameManage.Click += new System.EventHandler(this.btnNameManage_Click);
            // 
            // btnControl
            // 
            this.btnControl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.btnControl.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnControl.Location = new System.Drawing.Point(215, 5);
            this.btnControl.Name = "btnControl";
            this.btnControl.Size = new System.Drawing.Size(70, 20);
            this.btnControl.TabIndex = 1;
            this.btnControl.Text = "控制台";
            this.btnControl.UseVisualStyleBackColor = true;
            this.btnControl.Click += new System.EventHandler(this.btnControl_Click);
            // 
            // cbxIsVisual
            // 
            this.cbxIsVisual.AutoSize = true;
            this.cbxIsVisual.Location = new System.Drawing.Point(443, 13);
            this.cbxIsVisual.Name = "cbxIsVisual";
            this.cbxIsVisual.Size = new System.Drawing.Size(84, 16);
            this.cbxIsVisual.TabIndex = 2;
            this.cbxIsVisual.Text = "可视化编辑";
            this.cbxIsVisual.UseVisualStyleBackColor = true;
            this.cbxIsVisual.CheckedChanged += new System.EventHandler(this.cbxIsVisual_CheckedChanged);
            // 
            // btnMore
            // 
            this.btnMore.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.btnMore.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnMore.Location = new System.Drawing.Point(12, 5);
            this.btnMore.Name = "btnMore";
            this.btnMore.Size = new System.Drawing.Size(45, 20);
            this.btnMore.TabIndex = 1;
            this.btnMore.Text = "更多";
            this.btnMore.UseVisualStyleBackColor = true;
            this.btnMore.Click += new System.EventHandler(this.btnMore_Click);
            // 
            // cmsMore
            // 
            this.cmsMore.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiSystemSetting,
            this.tsmiExit});
            this.cmsMore.Name = "cmsMore";
            this.cmsMore.ShowItemToolTips = false;
            this.cmsMore.Size = new System.Drawing.Size(153, 70);
            this.cmsMore.Text = "1";
            // 
            // tsmiExit
            // 
            this.tsmiExit.Name = "tsmiExit";
            this.tsmiExit.Size = new System.Drawing.Size(152, 22);
            this.tsmiExit.Text = "关闭软件";
            this.tsmiExit.Click += new System.EventHandler(this.tsmiExit_Click);
            // 
            // lblTrialTip
            // 
            this.lblTrialTip.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTrialTip.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTrialTip.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.lblTrialTip.Location = new System.Drawing.Point(477, 9);
            this.lblTrialTip.Name = "lblTrialTip";
            this.lblTrialTip.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblTrialTip.Size = new System.Drawing.Size(401, 19);
            this.lblTrialTip.TabIndex = 3;
            this.lblTrialTip.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnBuyForm
            // 
            this.btnBuyForm.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.btnBuyForm.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnBuyForm.Location = new System.Drawing.Point(884, 5);
            this.btnBuyForm.Name = "btnBuyForm";
            this.btnBuyForm.Size = new System.Drawing.Size(63, 20);
            this.btnBuyForm.TabIndex = 1;
            this.btnBuyForm.Text = "登录账号";
            this.btnBuyForm.UseVisualStyleBackColor = true;
            this.btnBuyForm.Click += new System.EventHandler(this.btnBuyForm_Click);
            // 
            // cmsBuy
            // 
            this.cmsBuy.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiOfficalBuy,
            this.淘宝购买ToolStripMenuItem});
            this.cmsBuy.Name = "cmsBuy";
            this.cmsBuy.Size = new System.Drawing.Size(145, 48);
            // 
            // tsmiOfficalBuy
            // 
            this.tsmiOfficalBuy.Name = "tsmiOfficalBuy";
            this.tsmiOfficalBuy.Size = new System.Drawing.Size(144, 22);
            this.tsmiOfficalBuy.Text = "官网购买(荐)";
            // 
            // 淘宝购买ToolStripMenuItem
            // 
            this.淘宝购买ToolStripMenuItem.Name = "淘宝购买ToolStripMenuItem";
            this.淘宝购买ToolStripMenuItem.Size = new System.Drawing.Size(144, 22);
            this.淘宝购买ToolStripMenuItem.Text = "淘宝购买";
            // 
            // btnAutoLayout
            // 
            this.btnAutoLayout.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.btnAutoLayout.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnAutoLayout.Location = new System.Drawing.Point(367, 5);
            this.btnAutoLayout.Name = "btnAutoLayout";
            this.btnAutoLayout.Size = new System.Drawing.Size(70, 20);
            this.btnAutoLayout.TabIndex = 1;
            this.btnAutoLayout.Text = "自动布局";
            this.btnAutoLayout.UseVisualStyleBackColor = true;
            this.btnAutoLayout.Click += new System.EventHandler(this.btnAutoLayout_Click);
            // 
            // btnReset
            // 
            this.btnReset.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.btnReset.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnReset.Location = new System.Drawing.Point(291, 5);
            this.btnReset.Name = "btnReset";
            this.btnReset.Size = new System.Drawing.Size(70, 20);
            this.btnReset.TabIndex = 1;
            this.btnReset.Text = "重置抽奖";
            this.btnReset.UseVisualStyleBackColor = true;
            this.btnReset.Click += new System.EventHandler(this.btnReset_Click);
            // 
            // tsmiSystemSetting
            // 
            this.tsmiSystemSetting.Name = "tsmiSystemSetting";
            this.tsmiSystemSetting.Size = new System.Drawing.Size(152, 22);
            this.tsmiSystemSetting.Text = "系统设置";
            this.tsmiSystemSetting.Click += new System.EventHandler(this.tsmiSystemSetting_Click);
            // 
            // DesignForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(989, 28);
            this.Controls.Add(this.lblTrialTip);
            this.Controls.Add(this.cbxIsVisual);
            this.Controls.Add(this.btnMore);
            this.Controls.Add(this.btnLISetting);
            this.Controls.Add(this.btnReset);
            this.Controls.Add(this.btnAutoLayout);
            this.Controls.Add(this.btnControl);
            this.Controls.Add(this.btnBuyForm);
            this.Controls.Add(this.btnNameManage);
            this.Controls.Add(this.btnHideTaskBar);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "DesignForm";
            this.Opacity = 0.9D;
            this.Text = "DesignForm";
            this.Load += new System.EventHandler(this.DesignForm_Load);
            this.cmsMore.ResumeLayout(false);
            this.cmsBuy.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
