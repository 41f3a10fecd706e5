#region

using System.Windows.Forms;

#endregion

namespace Obremex.LuckyDraw {
    partial class NameEffectForm {
        /// <summary>
        ///     Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        ///     Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        ///     Required method for Designer support - do not modify
        ///     the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.btnApply = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label29 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.cbxNameHideDirection = new System.Windows.Forms.ComboBox();
            this.cbxIsShowBGAlpha = new System.Windows.Forms.CheckBox();
            this.tbxNameHideCount = new System.Windows.Forms.TextBox();
            this.tbxShowBGAlpha = new System.Windows.Forms.TextBox();
            this.tbxNameHidePos = new System.Windows.Forms.TextBox();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnApply
            // 
            this.btnApply.Location = new System.Drawing.Point(244, 101);
            this.btnApply.Name = "btnApply";
            this.btnApply.Size = new System.Drawing.Size(75, 23);
            this.btnApply.TabIndex = 0;
            this.btnApply.Text = "保存";
            this.btnApply.UseVisualStyleBackColor = true;
            this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(325, 101);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 0;
            this.btnClose.Text = "关闭";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.label29);
            this.groupBox2.Controls.Add(this.label20);
            this.groupBox2.Controls.Add(this.label19);
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Controls.Add(this.label18);
            this.groupBox2.Controls.Add(this.cbxNameHideDirection);
            this.groupBox2.Controls.Add(this.cbxIsShowBGAlpha);
            this.groupBox2.Controls.Add(this.tbxNameHideCount);
            this.groupBox2.Controls.Add(this.tbxShowBGAlpha);
            this.groupBox2.Controls.Add(this.tbxNameHidePos);
            this.groupBox2.Location = new System.Drawing.Point(12, 12);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(388, 83);
            this.groupBox2.TabIndex = 31;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "名单效果";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(214, 56);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(47, 12);
            this.label3.TabIndex = 24;
            this.label3.Text = "[0-255]";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(114, 55);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 12);
            this.label2.TabIndex = 24;
            this.label2.Text = "透明度：";
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.Location = new System.Drawing.Point(14, 25);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(65, 12);
            this.label29.TabIndex = 24;
            this.label29.Text = "文字隐藏：";
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(340, 25);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(41, 12);
            this.label20.TabIndex = 22;
            this.label20.Text = "个字符";
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(214, 25);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(77, 12);
            this.label19.TabIndex = 22;
            this.label19.Text = "个字符起隐藏";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(150, 25);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(17, 12);
            this.label1.TabIndex = 22;
            this.label1.Text = "第";
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(79, 25);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(17, 12);
            this.label18.TabIndex = 22;
            this.label18.Text = "从";
            // 
            // cbxNameHideDirection
            // 
            this.cbxNameHideDirection.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxNameHideDirection.FormattingEnabled = true;
            this.cbxNameHideDirection.Location = new System.Drawing.Point(96, 21);
            this.cbxNameHideDirection.Name = "cbxNameHideDirection";
            this.cbxNameHideDirection.Size = new System.Drawing.Size(51, 20);
            this.cbxNameHideDirection.TabIndex = 30;
            // 
            // cbxIsShowBGAlpha
            // 
            this.cbxIsShowBGAlpha.AutoSize = true;
            this.cbxIsShowBGAlpha.Location = new System.Drawing.Point(16, 54);
            this.cbxIsShowBGAlpha.Name = "cbxIsShowBGAlpha";
            this.cbxIsShowBGAlpha.Size = new System.Drawing.Size(96, 16);
            this.cbxIsShowBGAlpha.TabIndex = 29;
            this.cbxIsShowBGAlpha.Text = "名单背景透明";
            this.cbxIsShowBGAlpha.UseVisualStyleBackColor = true;
            // 
            // tbxNameHideCount
            // 
            this.tbxNameHideCount.Location = new System.Drawing.Point(295, 20);
            this.tbxNameHideCount.Name = "tbxNameHideCount";
            this.tbxNameHideCount.Size = new System.Drawing.Size(40, 21);
            this.tbxNameHideCount.TabIndex = 27;
            this.tbxNameHideCount.TextAlign = HorizontalAlignment.Center;
            // 
            // tbxShowBGAlpha
            // 
            this.tbxShowBGAlpha.Location = new System.Drawing.Point(167, 51);
            this.tbxShowBGAlpha.Name = "tbxShowBGAlpha";
            this.tbxShowBGAlpha.Size = new System.Drawing.Size(40, 21);
            this.tbxShowBGAlpha.TabIndex = 27;
            this.tbxShowBGAlpha.TextAlign = HorizontalAlignment.Center;
            // 
            // tbxNameHidePos
            // 
            this.tbxNameHidePos.Location = new System.Drawing.Point(171, 22);
            this.tbxNameHidePos.Name = "tbxNameHidePos";
            this.tbxNameHidePos.Size = new System.Drawing.Size(40, 21);
            this.tbxNameHidePos.TabIndex = 27;
            this.tbxNameHidePos.TextAlign = HorizontalAlignment.Center;
            // 
            // NameEffectForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(412, 130);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnApply);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.Name = "NameEffectForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "名单效果设置";
            this.Load += new System.EventHandler(this.NameEffectForm_Load);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private Button btnApply;
        private Button btnClose;
        private GroupBox groupBox2;
        private System.Windows.Forms.CheckBox cbxIsShowBGAlpha;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.TextBox tbxNameHideCount;
        private System.Windows.Forms.TextBox tbxNameHidePos;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.ComboBox cbxNameHideDirection;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox tbxShowBGAlpha;
        private System.Windows.Forms.Label label3;
    }
}
