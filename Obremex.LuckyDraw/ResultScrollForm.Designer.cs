namespace Obremex.LuckyDraw {
    partial class ResultScrollForm {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing) {
            if(disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.panelResult = new Obremex.LuckyDraw.Draw.IPanel();
            this.timerMonitor = new System.Windows.Forms.Timer(this.components);
            this.cmsMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiBackgroudColor = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiShowOrHideTitle = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiHighestShow = new System.Windows.Forms.ToolStripMenuItem();
            this.cmsMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelResult
            // 
            this.panelResult.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelResult.Location = new System.Drawing.Point(0, 0);
            this.panelResult.Name = "panelResult";
            this.panelResult.Size = new System.Drawing.Size(280, 436);
            this.panelResult.TabIndex = 0;
            this.panelResult.SizeChanged += new System.EventHandler(this.panelResult_SizeChanged);
            this.panelResult.Paint += new System.Windows.Forms.PaintEventHandler(this.panelResult_Paint);
            this.panelResult.MouseClick += new System.Windows.Forms.MouseEventHandler(this.panelResult_MouseClick);
            this.panelResult.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panelResult_MouseDown);
            this.panelResult.MouseMove += new System.Windows.Forms.MouseEventHandler(this.panelResult_MouseMove);
            this.panelResult.MouseUp += new System.Windows.Forms.MouseEventHandler(this.panelResult_MouseUp);
            // 
            // timerMonitor
            // 
            this.timerMonitor.Tick += new System.EventHandler(this.timerMonitor_Tick);
            // 
            // cmsMenu
            // 
            this.cmsMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiBackgroudColor,
            this.tsmiShowOrHideTitle,
            this.tsmiHighestShow});
            this.cmsMenu.Name = "cmsMenu";
            this.cmsMenu.Size = new System.Drawing.Size(154, 70);
            this.cmsMenu.Opening += new System.ComponentModel.CancelEventHandler(this.cmsMenu_Opening);
            // 
            // tsmiBackgroudColor
            // 
            this.tsmiBackgroudColor.Name = "tsmiBackgroudColor";
            this.tsmiBackgroudColor.Size = new System.Drawing.Size(153, 22);
            this.tsmiBackgroudColor.Text = "设置背景色";
            this.tsmiBackgroudColor.Click += new System.EventHandler(this.tsmiBackgroudColor_Click);
            // 
            // tsmiShowOrHideTitle
            // 
            this.tsmiShowOrHideTitle.Name = "tsmiShowOrHideTitle";
            this.tsmiShowOrHideTitle.Size = new System.Drawing.Size(153, 22);
            this.tsmiShowOrHideTitle.Text = "隐藏/显示标题";
            this.tsmiShowOrHideTitle.Click += new System.EventHandler(this.tsmiShowOrHideTitle_Click);
            // 
            // tsmiHighestShow
            // 
            this.tsmiHighestShow.Name = "tsmiHighestShow";
            this.tsmiHighestShow.Size = new System.Drawing.Size(153, 22);
            this.tsmiHighestShow.Text = "最大高度显示";
            this.tsmiHighestShow.Click += new System.EventHandler(this.tsmiHighestShow_Click);
            // 
            // ResultScrollForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(280, 436);
            this.Controls.Add(this.panelResult);
            this.MaximizeBox = false;
            this.Name = "ResultScrollForm";
            this.Text = "结果滚动副屏";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.ResultScrollForm_FormClosed);
            this.Load += new System.EventHandler(this.ResultScrollForm_Load);
            this.ResizeEnd += new System.EventHandler(this.ResultScrollForm_ResizeEnd);
            this.cmsMenu.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private Obremex.LuckyDraw.Draw.IPanel panelResult;
        private System.Windows.Forms.Timer timerMonitor;
        private System.Windows.Forms.ContextMenuStrip cmsMenu;
        private System.Windows.Forms.ToolStripMenuItem tsmiBackgroudColor;
        private System.Windows.Forms.ToolStripMenuItem tsmiShowOrHideTitle;
        private System.Windows.Forms.ToolStripMenuItem tsmiHighestShow;
    }
}
