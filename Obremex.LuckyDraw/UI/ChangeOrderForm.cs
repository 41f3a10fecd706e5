/*
 * Lets the user reorder the rounds of Global.CurSchema that have not started. On Load and on every
 * Activated, update() clears the grid and adds one row for each round whose Status is not Over,
 * Running or Stop, and tags each row with its LuckyItem. The up and down buttons move the single
 * selected row by one place. save() then replaces the schema's LuckyItems with the locked rounds
 * in their old order, followed by the grid rows' Tags. Because the grid is rebuilt whenever the
 * form is reactivated, moves must be saved before focus leaves the form and comes back.
 */
using System.Windows.Forms;

using Obremex.CommonLib.Model;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;

namespace Obremex.LuckyDraw.UI
{
    /// <summary>
    /// Lists only the rounds that can still be reordered. Saving rebuilds the schema's list with
    /// locked rounds first, then the grid rows in their shown order.
    /// </summary>
    public class ChangeOrderForm : Form
    {
        /// <summary>
        /// Owns timer1, so Dispose releases it along with the form.
        /// </summary>
        private IContainer components;
        private Button btnSave;
        private Button btnClose;
        private Timer timer1;
        /// <summary>
        /// A single read-only column; the row order here is exactly the order save() appends after
        /// the locked rounds.
        /// </summary>
        private DataGridView dgvLuckyItem;
        private DataGridViewTextBoxColumn Column2;
        private Button btnMoveDown;
        private Button btnMoveUp;
        /// <summary>
        /// Disabled, so it only mirrors Global.CurSchema.IsDescOrder; save() does not write it
        /// back.
        /// </summary>
        private CheckBox cbxDescOrder;

        public ChangeOrderForm()
        {
            InitializeComponent();
        }
        private void btnClose_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Each row's Tag holds its LuckyItem, and save reads the order back from these Tags.
        /// Example caption: Caption "一等奖", LuckyCount 3 gives "一等奖(3名) " followed by PrizeName.
        /// </summary>
        private void UpdateLuckyItem(LuckyItem li)
        {
            var dgvRow = new DataGridViewRow();
            dgvRow.CreateCells(dgvLuckyItem);
            string caption = $"{li.Title.Caption}({li.LuckyCount}名) {li.PrizeName}";
            dgvRow.Cells[0].Value = caption;
            dgvRow.Tag = li;
            // Rows are appended, so the grid starts in the schema's own order.
            dgvLuckyItem.Rows.Add(dgvRow);
        }

        private void tvLuckyItem_AfterSelect(object sender, TreeViewEventArgs e)
        {
            e.Node.BackColor = Color.White;
        }

        private void tvLuckyItem_BeforeSelect(object sender, TreeViewCancelEventArgs e)
        {
            e.Node.BackColor = Color.Azure;
        }

        private void save()
        {
            // The schema list is scanned in order, so locked rounds keep their relative positions
            // at the head of the saved list.
            var lockedItems = new List<LuckyItem>();

            //顺序调之前，已抽的箱奖位保持不变
            foreach (var li in Global.CurSchema.LuckyItems)
            {
                // Over, Running and Stop count as locked. update() leaves out exactly these three,
                // so each round lands in the saved list once; keep both checks in step.
                if (li.Status == LuckyRunStatus.Over || li.Status == LuckyRunStatus.Running || li.Status == LuckyRunStatus.Stop)
                {
                    lockedItems.Add(li);
                }
            }

            var orderedItems = new List<LuckyItem>();

            // Copies the locked rounds into the result first; the grid rounds are appended after
            // them.
            foreach (var li in lockedItems)
            {
                if (li.Status == LuckyRunStatus.Over || li.Status == LuckyRunStatus.Running || li.Status == LuckyRunStatus.Stop)
                {
                    orderedItems.Add(li);
                }
            }

            //已抽的箱奖位后加上重排的箱奖位
            foreach (DataGridViewRow row in dgvLuckyItem.Rows)
            {
                // Every row built by UpdateLuckyItem carries a Tag; a row without a LuckyItem tag
                // is skipped rather than added as null.
                var item = row.Tag as LuckyItem;
                if (item != null)
                {
                    orderedItems.Add(item);
                }
            }

            // The whole list is replaced, so it holds only locked rounds plus the rows now in the
            // grid.
            Global.CurSchema.LuckyItems = orderedItems;
            // The form stays open. When the message box closes the form is activated again, so
            // update() redraws the grid from the list just saved.
            MessageBox.Show("调整完毕");
        }
        private void btnSave_Click(object sender, System.EventArgs e)
        {
            save();
        }

        private void btnAdd_Click(object sender, System.EventArgs e)
        {

        }

        private void btnRemove_Click(object sender, System.EventArgs e)
        {

        }

        private void dgvLuckyItem_SelectionChanged(object sender, System.EventArgs e)
        {
            if (dgvLuckyItem.SelectedRows.Count == 0)
            {
                return;
            }
        }

        private void dgvLuckyItem_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
           

        }

        /// <summary>
        /// Load fills the grid before the first show; Activated refreshes it again afterwards.
        /// </summary>
        private void ChangeOrderForm_Load(object sender, System.EventArgs e)
        {
            update();
          
        }

        private void btnMoveDown_Click(object sender, System.EventArgs e)
        {
            if (dgvLuckyItem.SelectedRows.Count == 0)
            {
                return;
            }
            // MultiSelect is false and selection is by full row, so index 0 is the only selected
            // row.
            var row = dgvLuckyItem.SelectedRows[0];
            // Remove shifts the following row up a place, so inserting at Index + 1 puts the row
            // after it. Example: row 2 of 5 is removed, then inserted at 3. The last row stays
            // put.
            int index = row.Index + 1;
            if (index > dgvLuckyItem.Rows.Count - 1)
            {
                return;
            }
            dgvLuckyItem.Rows.Remove(row);
            // The same row object is reinserted, so its Tag and caption travel with it.
            dgvLuckyItem.Rows.Insert(index, row);
            // Selection and the current cell follow the moved row, so repeated clicks keep moving
            // it.
            dgvLuckyItem.Rows[index].Selected = true;
            dgvLuckyItem.CurrentCell = dgvLuckyItem.Rows[index].Cells[0]; //设置当前单元格
        }

        private void btnMoveUp_Click(object sender, System.EventArgs e)
        {
            if (dgvLuckyItem.SelectedRows.Count == 0)
            {
                return;
            }
            var row = dgvLuckyItem.SelectedRows[0];
            // The first row cannot move up.
            if (row.Index - 1 < 0)
            {
                return;
            }
            // Example: the row at index 3 is removed and reinserted at 2, which swaps it with the
            // row above.
            int index = row.Index - 1;
            dgvLuckyItem.Rows.Remove(row);
            dgvLuckyItem.Rows.Insert(index, row);
            dgvLuckyItem.Rows[index].Selected = true;
            dgvLuckyItem.CurrentCell = dgvLuckyItem.Rows[index].Cells[0]; //设置当前单元格
        }

        private void ChangeOrderForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // A user close only hides a modeless form so it can be shown again; a dialog closes (Mono
            // does not end a dialog that hides), as do other close reasons such as app exit.
            if (e.CloseReason == CloseReason.UserClosing && !Modal)
            {
                this.Hide();
                // Cancelling keeps the form and its controls from being disposed, so a later Show
                // reuses this instance.
                e.Cancel = true;
            }
          
        }

        private void update()
        {
            // Runs on Load and on every Activated, so the grid is rebuilt from the schema and
            // unsaved moves are dropped.
            dgvLuckyItem.Rows.Clear();
            cbxDescOrder.Checked = Global.CurSchema.IsDescOrder;
            var items = new List<LuckyItem>();
            items.AddRange(Global.CurSchema.LuckyItems);
            foreach (var item in items)
            {
                //已完成和正在运行中的不能重排奖项
                if (item.Status != LuckyRunStatus.Over && item.Status != LuckyRunStatus.Running && item.Status != LuckyRunStatus.Stop)
                {
                    UpdateLuckyItem(item);
                }
            }
            // Selecting the first row lets the move buttons work at once; with an empty grid they
            // just return.
            if (dgvLuckyItem.Rows.Count > 0)
            {
                dgvLuckyItem.Rows[0].Selected = true;
            }
        }
      
        private void ChangeOrderForm_Activated(object sender, System.EventArgs e)
        {
            update();
        }

        /// <summary>
        /// components is non-null once InitializeComponent has run, so the timer is disposed
        /// together with the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls and hooks Save, Close, the move buttons, Load, Activated and
        /// FormClosing. The grid forbids adding, deleting and editing rows, so only the move
        /// handlers change its order.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            DataGridViewCellStyle rowsCellStyle = new DataGridViewCellStyle();
            this.btnSave = new Button();
            this.btnClose = new Button();
            this.timer1 = new Timer(this.components);
            this.dgvLuckyItem = new DataGridView();
            this.Column2 = new DataGridViewTextBoxColumn();
            this.btnMoveDown = new Button();
            this.btnMoveUp = new Button();
            this.cbxDescOrder = new CheckBox();
            ((ISupportInitialize)(this.dgvLuckyItem)).BeginInit();
            this.SuspendLayout();
            // 
            // btnSave
            // 
            this.btnSave.Location = new Point(95, 169);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new Size(75, 23);
            this.btnSave.TabIndex = 0;
            this.btnSave.Text = "保存";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnClose
            // 
            this.btnClose.Location = new Point(176, 169);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new Size(75, 23);
            this.btnClose.TabIndex = 0;
            this.btnClose.Text = "关闭";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // dgvLuckyItem
            // 
            this.dgvLuckyItem.AllowUserToAddRows = false;
            this.dgvLuckyItem.AllowUserToDeleteRows = false;
            this.dgvLuckyItem.AllowUserToResizeRows = false;
            this.dgvLuckyItem.BackgroundColor = Color.White;
            this.dgvLuckyItem.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvLuckyItem.ColumnHeadersVisible = false;
            this.dgvLuckyItem.Columns.AddRange(new DataGridViewColumn[] {
            this.Column2});
            this.dgvLuckyItem.Location = new Point(13, 30);
            this.dgvLuckyItem.MultiSelect = false;
            this.dgvLuckyItem.Name = "dgvLuckyItem";
            this.dgvLuckyItem.ReadOnly = true;
            this.dgvLuckyItem.RowHeadersVisible = false;
            rowsCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            rowsCellStyle.SelectionBackColor = Color.Azure;
            rowsCellStyle.SelectionForeColor = Color.Black;
            this.dgvLuckyItem.RowsDefaultCellStyle = rowsCellStyle;
            this.dgvLuckyItem.RowTemplate.Height = 25;
            this.dgvLuckyItem.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvLuckyItem.Size = new Size(238, 133);
            this.dgvLuckyItem.TabIndex = 2;
            this.dgvLuckyItem.CellContentClick += new DataGridViewCellEventHandler(this.dgvLuckyItem_CellContentClick);
            this.dgvLuckyItem.SelectionChanged += new System.EventHandler(this.dgvLuckyItem_SelectionChanged);
            // 
            // Column2
            // 
            this.Column2.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.Column2.HeaderText = "奖项";
            this.Column2.Name = "Column2";
            this.Column2.ReadOnly = true;
            // 
            // btnMoveDown
            // 
            this.btnMoveDown.Location = new Point(12, 169);
            this.btnMoveDown.Name = "btnMoveDown";
            this.btnMoveDown.Size = new Size(27, 23);
            this.btnMoveDown.TabIndex = 3;
            this.btnMoveDown.Text = "↓";
            this.btnMoveDown.UseVisualStyleBackColor = true;
            this.btnMoveDown.Click += new System.EventHandler(this.btnMoveDown_Click);
            // 
            // btnMoveUp
            // 
            this.btnMoveUp.Location = new Point(45, 169);
            this.btnMoveUp.Name = "btnMoveUp";
            this.btnMoveUp.Size = new Size(27, 23);
            this.btnMoveUp.TabIndex = 3;
            this.btnMoveUp.Text = "↑";
            this.btnMoveUp.UseVisualStyleBackColor = true;
            this.btnMoveUp.Click += new System.EventHandler(this.btnMoveUp_Click);
            // 
            // cbxDescOrder
            // 
            this.cbxDescOrder.AutoSize = true;
            this.cbxDescOrder.Enabled = false;
            this.cbxDescOrder.Location = new Point(13, 10);
            this.cbxDescOrder.Name = "cbxDescOrder";
            this.cbxDescOrder.Size = new Size(84, 16);
            this.cbxDescOrder.TabIndex = 5;
            this.cbxDescOrder.Text = "按倒序出场";
            this.cbxDescOrder.UseVisualStyleBackColor = true;
            // 
            // ChangeOrderForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(265, 198);
            this.Controls.Add(this.cbxDescOrder);
            this.Controls.Add(this.btnMoveUp);
            this.Controls.Add(this.btnMoveDown);
            this.Controls.Add(this.dgvLuckyItem);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnSave);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "ChangeOrderForm";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "调整奖项顺序";
            this.Activated += new System.EventHandler(this.ChangeOrderForm_Activated);
            this.FormClosing += new FormClosingEventHandler(this.ChangeOrderForm_FormClosing);
            this.Load += new System.EventHandler(this.ChangeOrderForm_Load);
            ((ISupportInitialize)(this.dgvLuckyItem)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
