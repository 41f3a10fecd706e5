/*
 * Dialog that edits the subtitle scroll flag of Global.CurSchema. On load the checkbox shows the
 * stored value, and each toggle writes straight into the schema object. The change is therefore
 * already in memory before Save is pressed, and Save is the step that persists it. Closing the
 * form does not undo toggles already made.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Obremex.LuckyDraw
{
	/// <summary>
    /// 副标题效果设置界面
	/// </summary>
    public class SubTitleEffectForm : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;
        private Button btnApply;
        private Button btnClose;
        private CheckBox cbxSubTitleIsScroll;

		public SubTitleEffectForm()
		{
			InitializeComponent();
		}

        private void SubTitleEffectForm_Load(object sender, EventArgs e)
        {
            // If the stored value is true, setting Checked raises CheckedChanged, which writes the
            // same value back to the schema.
            cbxSubTitleIsScroll.Checked = Global.CurSchema.SubTitle.IsScroll;
        }

        private void btnApply_Click(object sender, EventArgs e)
        {
            Global.CurSchema.Save();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void cbxSubTitleIsScroll_CheckedChanged(object sender, EventArgs e)
        {
            Global.CurSchema.SubTitle.IsScroll = cbxSubTitleIsScroll.Checked;
        }
        
        #region Windows 窗体设计器生成的代码

		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
        {
            this.btnApply = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.cbxSubTitleIsScroll = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // btnApply
            // 
            this.btnApply.Location = new System.Drawing.Point(161, 64);
            this.btnApply.Name = "btnApply";
            this.btnApply.Size = new System.Drawing.Size(75, 23);
            this.btnApply.TabIndex = 0;
            this.btnApply.Text = "保存";
            this.btnApply.UseVisualStyleBackColor = true;
            this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(242, 64);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 0;
            this.btnClose.Text = "关闭";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // cbxSubTitleIsScroll
            // 
            this.cbxSubTitleIsScroll.AutoSize = true;
            this.cbxSubTitleIsScroll.Location = new System.Drawing.Point(26, 26);
            this.cbxSubTitleIsScroll.Name = "cbxSubTitleIsScroll";
            this.cbxSubTitleIsScroll.Size = new System.Drawing.Size(72, 16);
            this.cbxSubTitleIsScroll.TabIndex = 21;
            this.cbxSubTitleIsScroll.Text = "允许滚动";
            this.cbxSubTitleIsScroll.UseVisualStyleBackColor = true;
            this.cbxSubTitleIsScroll.CheckedChanged += new System.EventHandler(this.cbxSubTitleIsScroll_CheckedChanged);
            // 
            // SubTitleEffectForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(329, 98);
            this.Controls.Add(this.cbxSubTitleIsScroll);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnApply);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "SubTitleEffectForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "副标题效果设置";
            this.Load += new System.EventHandler(this.SubTitleEffectForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
