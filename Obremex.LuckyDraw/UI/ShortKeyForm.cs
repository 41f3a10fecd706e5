/*
 * Edits a ShortKey's key and its Control and Alt flags. Load fills the drop-down with a 无 entry
 * for Keys.None, followed by a name for each Keys value, then copies the ShortKey's current
 * settings into the controls. Apply parses the chosen name back to Keys, writes all three fields
 * into the object given to the constructor, and closes the form.
 */
using Obremex.CommonLib;
using Obremex.CommonLib.Model;
using Obremex.LuckyDraw.Model;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Obremex.LuckyDraw.UI
{
    /// <summary>
    /// Dialog that edits the ShortKey passed in. Apply writes the choices straight into that same
    /// object, so the caller sees them; Close leaves it unchanged.
    /// </summary>
    public class ShortKeyForm : Form
    {
        private System.ComponentModel.IContainer components;
        private Button btnClose;
        private Button btnOK;
        private CheckBox cbxControl;
        private CheckBox cbxAlt;
        private ComboBox cbxKeys;

        public ShortKey shortKey { get; set; }
        public ShortKeyForm(ShortKey sk)
        {
            // sk must not be null, because Load and Apply both read and write through it.
            shortKey = sk;
            InitializeComponent();
        }
        private void btnOK_Click(object sender, EventArgs e)
        {
            // All three fields are overwritten together, so a key with no modifiers clears any
            // earlier Control or Alt.
            shortKey.Alt = cbxAlt.Checked;
            shortKey.Control = cbxControl.Checked;
            // SelectedValue is the stored name string: for example "F5" parses to Keys.F5, and the
            // 无 entry's "None" parses to Keys.None.
            shortKey.KeyCode = (Keys)Enum.Parse(typeof(Keys), cbxKeys.SelectedValue.ToString());
            this.Close();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void ShortKeyForm_Load(object sender, EventArgs e)
        {
            // Each entry shows Name and stores Value, the Keys name that Apply parses and that
            // Load's SelectedValue matches.
            var list = new List<Dictionary>();
            list.Add(new Dictionary { Name = "无", Value = Keys.None.ToString() });
            var keys = Enum.GetValues(typeof(Keys));
            foreach(Keys key in keys)
            {
                string name=key.ToString();
                if (string.IsNullOrEmpty(name))
                {
                    continue;
                }
                list.Add(new Dictionary { Name = name, Value = name });
            }
            cbxKeys.DataSource = list;
            cbxKeys.ValueMember = "Value";
            cbxKeys.DisplayMember = "Name";
            // The data source is set first, then the current settings are copied into the
            // controls.
            cbxAlt.Checked = shortKey.Alt;
            cbxControl.Checked = shortKey.Control;
            // Matching is by name: a KeyCode of Keys.F5 becomes "F5" and selects that entry.
            cbxKeys.SelectedValue = shortKey.KeyCode.ToString();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// components is never assigned here, so Dispose only runs the base disposal.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnClose = new Button();
            this.btnOK = new Button();
            this.cbxControl = new CheckBox();
            this.cbxAlt = new CheckBox();
            this.cbxKeys = new ComboBox();
            this.SuspendLayout();
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(178, 51);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 6;
            this.btnClose.Text = "关闭";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(97, 51);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 5;
            this.btnOK.Text = "应用";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // 
            // cbxControl
            // 
            this.cbxControl.AutoSize = true;
            this.cbxControl.Location = new System.Drawing.Point(139, 16);
            this.cbxControl.Name = "cbxControl";
            this.cbxControl.Size = new System.Drawing.Size(66, 16);
            this.cbxControl.TabIndex = 7;
            this.cbxControl.Text = "Control";
            this.cbxControl.UseVisualStyleBackColor = true;
            // 
            // cbxAlt
            // 
            this.cbxAlt.AutoSize = true;
            this.cbxAlt.Location = new System.Drawing.Point(211, 16);
            this.cbxAlt.Name = "cbxAlt";
            this.cbxAlt.Size = new System.Drawing.Size(42, 16);
            this.cbxAlt.TabIndex = 7;
            this.cbxAlt.Text = "Alt";
            this.cbxAlt.UseVisualStyleBackColor = true;
            // 
            // cbxKeys
            // 
            this.cbxKeys.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbxKeys.FormattingEnabled = true;
            this.cbxKeys.Location = new System.Drawing.Point(12, 12);
            this.cbxKeys.Name = "cbxKeys";
            this.cbxKeys.Size = new System.Drawing.Size(121, 20);
            this.cbxKeys.TabIndex = 8;
            // 
            // ShortKeyForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(265, 85);
            this.Controls.Add(this.cbxKeys);
            this.Controls.Add(this.cbxAlt);
            this.Controls.Add(this.cbxControl);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnClose);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Name = "ShortKeyForm";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "快捷设置对话框";
            this.Load += new EventHandler(this.ShortKeyForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
