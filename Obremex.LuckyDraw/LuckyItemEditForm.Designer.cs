namespace Obremex.LuckyDraw
{
    partial class LuckyItemEditForm
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.btnSave = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.pbxPreview = new System.Windows.Forms.PictureBox();
            this.label6 = new System.Windows.Forms.Label();
            this.cbxImage = new System.Windows.Forms.ComboBox();
            this.btnImportImage = new System.Windows.Forms.Button();
            this.fontDialog1 = new System.Windows.Forms.FontDialog();
            this.colorDialog1 = new System.Windows.Forms.ColorDialog();
            this.tbxPrizeName = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.cbxLuckyCount = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.tbxCaption = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.cbxGroupCount = new System.Windows.Forms.ComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.cbxIsAllowRepeatGoal = new System.Windows.Forms.CheckBox();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.btnNameFont = new System.Windows.Forms.Button();
            this.cbxShowIndex = new System.Windows.Forms.CheckBox();
            this.cbxColumnCount = new System.Windows.Forms.ComboBox();
            this.cbxShowType = new System.Windows.Forms.ComboBox();
            this.label14 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.tbxShowIndexSuffix = new System.Windows.Forms.TextBox();
            this.tbxShowIndexPrefix = new System.Windows.Forms.TextBox();
            this.tbxRowSpace = new System.Windows.Forms.TextBox();
            this.tbxNameOffsetX = new System.Windows.Forms.TextBox();
            this.tbxNameOffsetY = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.cbxIsUseCustomNameFont = new System.Windows.Forms.CheckBox();
            this.cbxIsShowName = new System.Windows.Forms.CheckBox();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.cbxHiddenInStartPage = new System.Windows.Forms.CheckBox();
            this.rbShowLINo = new System.Windows.Forms.RadioButton();
            this.rbShowLIAlways = new System.Windows.Forms.RadioButton();
            this.rbShowLIOnce = new System.Windows.Forms.RadioButton();
            this.tpXuanNian = new System.Windows.Forms.TabPage();
            this.cbxXuanNianCount = new System.Windows.Forms.ComboBox();
            this.rbXuanNianYes = new System.Windows.Forms.RadioButton();
            this.rbXuanNianNone = new System.Windows.Forms.RadioButton();
            this.label21 = new System.Windows.Forms.Label();
            this.rbXuanNianShowDesc = new System.Windows.Forms.RadioButton();
            this.rbXuanNianShowAsc = new System.Windows.Forms.RadioButton();
            this.label19 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pbxPreview)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.tpXuanNian.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(379, 214);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 0;
            this.btnSave.Text = "应用";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(460, 214);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 0;
            this.btnClose.Text = "关闭";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(245, 11);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(65, 12);
            this.label5.TabIndex = 1;
            this.label5.Text = "奖品图片：";
            // 
            // pbxPreview
            // 
            this.pbxPreview.Location = new System.Drawing.Point(314, 34);
            this.pbxPreview.Name = "pbxPreview";
            this.pbxPreview.Size = new System.Drawing.Size(128, 120);
            this.pbxPreview.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbxPreview.TabIndex = 4;
            this.pbxPreview.TabStop = false;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(245, 38);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(59, 12);
            this.label6.TabIndex = 1;
            this.label6.Text = "(png格式)";
            // 
            // cbxImage
            // 
            this.cbxImage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxImage.FormattingEnabled = true;
            this.cbxImage.Location = new System.Drawing.Point(314, 8);
            this.cbxImage.Name = "cbxImage";
            this.cbxImage.Size = new System.Drawing.Size(128, 20);
            this.cbxImage.TabIndex = 3;
            // 
            // btnImportImage
            // 
            this.btnImportImage.Location = new System.Drawing.Point(448, 6);
            this.btnImportImage.Name = "btnImportImage";
            this.btnImportImage.Size = new System.Drawing.Size(54, 23);
            this.btnImportImage.TabIndex = 0;
            this.btnImportImage.Text = "导入";
            this.btnImportImage.UseVisualStyleBackColor = true;
            this.btnImportImage.Click += new System.EventHandler(this.btnImportImage_Click);
            // 
            // fontDialog1
            // 
            this.fontDialog1.Color = System.Drawing.SystemColors.ControlText;
            // 
            // tbxPrizeName
            // 
            this.tbxPrizeName.Location = new System.Drawing.Point(84, 8);
            this.tbxPrizeName.Name = "tbxPrizeName";
            this.tbxPrizeName.Size = new System.Drawing.Size(128, 21);
            this.tbxPrizeName.TabIndex = 21;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(9, 17);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 12);
            this.label1.TabIndex = 17;
            this.label1.Text = "奖项名称：";
            // 
            // cbxLuckyCount
            // 
            this.cbxLuckyCount.FormattingEnabled = true;
            this.cbxLuckyCount.Location = new System.Drawing.Point(78, 47);
            this.cbxLuckyCount.Name = "cbxLuckyCount";
            this.cbxLuckyCount.Size = new System.Drawing.Size(61, 20);
            this.cbxLuckyCount.TabIndex = 22;
            this.cbxLuckyCount.TextChanged += new System.EventHandler(this.cbxLuckyCount_TextChanged);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(15, 11);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(65, 12);
            this.label7.TabIndex = 16;
            this.label7.Text = "奖品名称：";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(145, 50);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(41, 12);
            this.label2.TabIndex = 18;
            this.label2.Text = "个，分";
            // 
            // tbxCaption
            // 
            this.tbxCaption.Location = new System.Drawing.Point(78, 13);
            this.tbxCaption.Name = "tbxCaption";
            this.tbxCaption.Size = new System.Drawing.Size(169, 21);
            this.tbxCaption.TabIndex = 20;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(9, 50);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(65, 12);
            this.label3.TabIndex = 19;
            this.label3.Text = "中奖名额：";
            // 
            // cbxGroupCount
            // 
            this.cbxGroupCount.FormattingEnabled = true;
            this.cbxGroupCount.Location = new System.Drawing.Point(186, 47);
            this.cbxGroupCount.Name = "cbxGroupCount";
            this.cbxGroupCount.Size = new System.Drawing.Size(61, 20);
            this.cbxGroupCount.TabIndex = 22;
            this.cbxGroupCount.TextChanged += new System.EventHandler(this.cbxGroupCount_TextChanged);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(251, 50);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(65, 12);
            this.label8.TabIndex = 29;
            this.label8.Text = "组抽取，分";
            // 
            // cbxIsAllowRepeatGoal
            // 
            this.cbxIsAllowRepeatGoal.AutoSize = true;
            this.cbxIsAllowRepeatGoal.Location = new System.Drawing.Point(264, 15);
            this.cbxIsAllowRepeatGoal.Name = "cbxIsAllowRepeatGoal";
            this.cbxIsAllowRepeatGoal.Size = new System.Drawing.Size(132, 16);
            this.cbxIsAllowRepeatGoal.TabIndex = 26;
            this.cbxIsAllowRepeatGoal.Text = "本奖项允许重复中奖";
            this.cbxIsAllowRepeatGoal.UseVisualStyleBackColor = true;
            this.cbxIsAllowRepeatGoal.CheckedChanged += new System.EventHandler(this.cbxLuckyItemRate_CheckedChanged);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tpXuanNian);
            this.tabControl1.Location = new System.Drawing.Point(12, 4);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(523, 204);
            this.tabControl1.TabIndex = 42;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.btnNameFont);
            this.tabPage1.Controls.Add(this.cbxShowIndex);
            this.tabPage1.Controls.Add(this.cbxColumnCount);
            this.tabPage1.Controls.Add(this.cbxIsAllowRepeatGoal);
            this.tabPage1.Controls.Add(this.cbxShowType);
            this.tabPage1.Controls.Add(this.label14);
            this.tabPage1.Controls.Add(this.label13);
            this.tabPage1.Controls.Add(this.label17);
            this.tabPage1.Controls.Add(this.label23);
            this.tabPage1.Controls.Add(this.tbxShowIndexSuffix);
            this.tabPage1.Controls.Add(this.tbxShowIndexPrefix);
            this.tabPage1.Controls.Add(this.tbxCaption);
            this.tabPage1.Controls.Add(this.tbxRowSpace);
            this.tabPage1.Controls.Add(this.tbxNameOffsetX);
            this.tabPage1.Controls.Add(this.tbxNameOffsetY);
            this.tabPage1.Controls.Add(this.label12);
            this.tabPage1.Controls.Add(this.label4);
            this.tabPage1.Controls.Add(this.label1);
            this.tabPage1.Controls.Add(this.label9);
            this.tabPage1.Controls.Add(this.cbxGroupCount);
            this.tabPage1.Controls.Add(this.label10);
            this.tabPage1.Controls.Add(this.label11);
            this.tabPage1.Controls.Add(this.cbxIsUseCustomNameFont);
            this.tabPage1.Controls.Add(this.cbxIsShowName);
            this.tabPage1.Controls.Add(this.label3);
            this.tabPage1.Controls.Add(this.label2);
            this.tabPage1.Controls.Add(this.cbxLuckyCount);
            this.tabPage1.Controls.Add(this.label8);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(515, 178);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "基本设置";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // btnNameFont
            // 
            this.btnNameFont.Location = new System.Drawing.Point(422, 139);
            this.btnNameFont.Name = "btnNameFont";
            this.btnNameFont.Size = new System.Drawing.Size(83, 23);
            this.btnNameFont.TabIndex = 54;
            this.btnNameFont.Text = "自定义字体";
            this.btnNameFont.UseVisualStyleBackColor = true;
            this.btnNameFont.Click += new System.EventHandler(this.btnNameFont_Click);
            // 
            // cbxShowIndex
            // 
            this.cbxShowIndex.AutoSize = true;
            this.cbxShowIndex.Location = new System.Drawing.Point(11, 113);
            this.cbxShowIndex.Name = "cbxShowIndex";
            this.cbxShowIndex.Size = new System.Drawing.Size(96, 16);
            this.cbxShowIndex.TabIndex = 57;
            this.cbxShowIndex.Text = "显示名单序号";
            this.cbxShowIndex.UseVisualStyleBackColor = true;
            this.cbxShowIndex.CheckedChanged += new System.EventHandler(this.cbxShowIndex_CheckedChanged);
            // 
            // cbxColumnCount
            // 
            this.cbxColumnCount.FormattingEnabled = true;
            this.cbxColumnCount.Location = new System.Drawing.Point(318, 47);
            this.cbxColumnCount.Name = "cbxColumnCount";
            this.cbxColumnCount.Size = new System.Drawing.Size(61, 20);
            this.cbxColumnCount.TabIndex = 31;
            // 
            // cbxShowType
            // 
            this.cbxShowType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxShowType.FormattingEnabled = true;
            this.cbxShowType.Location = new System.Drawing.Point(78, 81);
            this.cbxShowType.Name = "cbxShowType";
            this.cbxShowType.Size = new System.Drawing.Size(132, 20);
            this.cbxShowType.TabIndex = 51;
            this.cbxShowType.SelectedIndexChanged += new System.EventHandler(this.cbxShowType_SelectedIndexChanged);
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(143, 138);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(65, 12);
            this.label14.TabIndex = 46;
            this.label14.Text = "序号后缀：";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(27, 138);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(65, 12);
            this.label13.TabIndex = 46;
            this.label13.Text = "序号前缀：";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(9, 84);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(65, 12);
            this.label17.TabIndex = 46;
            this.label17.Text = "抽奖方式：";
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(385, 50);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(41, 12);
            this.label23.TabIndex = 32;
            this.label23.Text = "列显示";
            // 
            // tbxShowIndexSuffix
            // 
            this.tbxShowIndexSuffix.Location = new System.Drawing.Point(209, 132);
            this.tbxShowIndexSuffix.Name = "tbxShowIndexSuffix";
            this.tbxShowIndexSuffix.Size = new System.Drawing.Size(39, 21);
            this.tbxShowIndexSuffix.TabIndex = 20;
            // 
            // tbxShowIndexPrefix
            // 
            this.tbxShowIndexPrefix.Location = new System.Drawing.Point(93, 132);
            this.tbxShowIndexPrefix.Name = "tbxShowIndexPrefix";
            this.tbxShowIndexPrefix.Size = new System.Drawing.Size(39, 21);
            this.tbxShowIndexPrefix.TabIndex = 20;
            // 
            // tbxRowSpace
            // 
            this.tbxRowSpace.Location = new System.Drawing.Point(470, 46);
            this.tbxRowSpace.Name = "tbxRowSpace";
            this.tbxRowSpace.Size = new System.Drawing.Size(35, 21);
            this.tbxRowSpace.TabIndex = 53;
            this.tbxRowSpace.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tbxRowSpace.TextChanged += new System.EventHandler(this.tbxLuckyItemUnit_TextChanged);
            // 
            // tbxNameOffsetX
            // 
            this.tbxNameOffsetX.Location = new System.Drawing.Point(430, 81);
            this.tbxNameOffsetX.Name = "tbxNameOffsetX";
            this.tbxNameOffsetX.Size = new System.Drawing.Size(34, 21);
            this.tbxNameOffsetX.TabIndex = 53;
            this.tbxNameOffsetX.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // tbxNameOffsetY
            // 
            this.tbxNameOffsetY.Location = new System.Drawing.Point(430, 108);
            this.tbxNameOffsetY.Name = "tbxNameOffsetY";
            this.tbxNameOffsetY.Size = new System.Drawing.Size(34, 21);
            this.tbxNameOffsetY.TabIndex = 53;
            this.tbxNameOffsetY.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(353, 85);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(77, 12);
            this.label12.TabIndex = 52;
            this.label12.Text = "名单横向偏移";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(353, 112);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(77, 12);
            this.label4.TabIndex = 52;
            this.label4.Text = "名单纵向偏移";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(428, 50);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(41, 12);
            this.label9.TabIndex = 52;
            this.label9.Text = "行间距";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(468, 85);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(29, 12);
            this.label10.TabIndex = 32;
            this.label10.Text = "像素";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(468, 112);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(29, 12);
            this.label11.TabIndex = 32;
            this.label11.Text = "像素";
            // 
            // cbxIsUseCustomNameFont
            // 
            this.cbxIsUseCustomNameFont.AutoSize = true;
            this.cbxIsUseCustomNameFont.Location = new System.Drawing.Point(310, 143);
            this.cbxIsUseCustomNameFont.Name = "cbxIsUseCustomNameFont";
            this.cbxIsUseCustomNameFont.Size = new System.Drawing.Size(108, 16);
            this.cbxIsUseCustomNameFont.TabIndex = 49;
            this.cbxIsUseCustomNameFont.Text = "使用自定义字体";
            this.cbxIsUseCustomNameFont.UseVisualStyleBackColor = true;
            this.cbxIsUseCustomNameFont.CheckedChanged += new System.EventHandler(this.cbxIsUseCustomNameFont_CheckedChanged);
            // 
            // cbxIsShowName
            // 
            this.cbxIsShowName.AutoSize = true;
            this.cbxIsShowName.Location = new System.Drawing.Point(216, 85);
            this.cbxIsShowName.Name = "cbxIsShowName";
            this.cbxIsShowName.Size = new System.Drawing.Size(132, 16);
            this.cbxIsShowName.TabIndex = 49;
            this.cbxIsShowName.Text = "照片模式下显示名单";
            this.cbxIsShowName.UseVisualStyleBackColor = true;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.cbxHiddenInStartPage);
            this.tabPage2.Controls.Add(this.rbShowLINo);
            this.tabPage2.Controls.Add(this.rbShowLIAlways);
            this.tabPage2.Controls.Add(this.rbShowLIOnce);
            this.tabPage2.Controls.Add(this.btnImportImage);
            this.tabPage2.Controls.Add(this.cbxImage);
            this.tabPage2.Controls.Add(this.label5);
            this.tabPage2.Controls.Add(this.pbxPreview);
            this.tabPage2.Controls.Add(this.label6);
            this.tabPage2.Controls.Add(this.label7);
            this.tabPage2.Controls.Add(this.tbxPrizeName);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(515, 178);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "奖品设置";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // cbxHiddenInStartPage
            // 
            this.cbxHiddenInStartPage.AutoSize = true;
            this.cbxHiddenInStartPage.Location = new System.Drawing.Point(17, 138);
            this.cbxHiddenInStartPage.Name = "cbxHiddenInStartPage";
            this.cbxHiddenInStartPage.Size = new System.Drawing.Size(168, 16);
            this.cbxHiddenInStartPage.TabIndex = 28;
            this.cbxHiddenInStartPage.Text = "不在首页滚动处显示该奖品";
            this.cbxHiddenInStartPage.UseVisualStyleBackColor = true;
            // 
            // rbShowLINo
            // 
            this.rbShowLINo.AutoSize = true;
            this.rbShowLINo.Location = new System.Drawing.Point(17, 36);
            this.rbShowLINo.Name = "rbShowLINo";
            this.rbShowLINo.Size = new System.Drawing.Size(59, 16);
            this.rbShowLINo.TabIndex = 27;
            this.rbShowLINo.TabStop = true;
            this.rbShowLINo.Text = "不显示";
            this.rbShowLINo.UseVisualStyleBackColor = true;
            // 
            // rbShowLIAlways
            // 
            this.rbShowLIAlways.AutoSize = true;
            this.rbShowLIAlways.Location = new System.Drawing.Point(17, 80);
            this.rbShowLIAlways.Name = "rbShowLIAlways";
            this.rbShowLIAlways.Size = new System.Drawing.Size(71, 16);
            this.rbShowLIAlways.TabIndex = 27;
            this.rbShowLIAlways.TabStop = true;
            this.rbShowLIAlways.Text = "一直显示";
            this.rbShowLIAlways.UseVisualStyleBackColor = true;
            // 
            // rbShowLIOnce
            // 
            this.rbShowLIOnce.AutoSize = true;
            this.rbShowLIOnce.Location = new System.Drawing.Point(17, 58);
            this.rbShowLIOnce.Name = "rbShowLIOnce";
            this.rbShowLIOnce.Size = new System.Drawing.Size(107, 16);
            this.rbShowLIOnce.TabIndex = 27;
            this.rbShowLIOnce.TabStop = true;
            this.rbShowLIOnce.Text = "只在抽奖前显示";
            this.rbShowLIOnce.UseVisualStyleBackColor = true;
            // 
            // tpXuanNian
            // 
            this.tpXuanNian.Controls.Add(this.cbxXuanNianCount);
            this.tpXuanNian.Controls.Add(this.rbXuanNianYes);
            this.tpXuanNian.Controls.Add(this.rbXuanNianNone);
            this.tpXuanNian.Controls.Add(this.label21);
            this.tpXuanNian.Controls.Add(this.rbXuanNianShowDesc);
            this.tpXuanNian.Controls.Add(this.rbXuanNianShowAsc);
            this.tpXuanNian.Controls.Add(this.label19);
            this.tpXuanNian.Controls.Add(this.label15);
            this.tpXuanNian.Location = new System.Drawing.Point(4, 22);
            this.tpXuanNian.Name = "tpXuanNian";
            this.tpXuanNian.Padding = new System.Windows.Forms.Padding(3);
            this.tpXuanNian.Size = new System.Drawing.Size(515, 178);
            this.tpXuanNian.TabIndex = 2;
            this.tpXuanNian.Text = "悬念显示";
            this.tpXuanNian.UseVisualStyleBackColor = true;
            // 
            // cbxXuanNianCount
            // 
            this.cbxXuanNianCount.FormattingEnabled = true;
            this.cbxXuanNianCount.Location = new System.Drawing.Point(97, 44);
            this.cbxXuanNianCount.Name = "cbxXuanNianCount";
            this.cbxXuanNianCount.Size = new System.Drawing.Size(121, 20);
            this.cbxXuanNianCount.TabIndex = 6;
            // 
            // rbXuanNianYes
            // 
            this.rbXuanNianYes.AutoCheck = false;
            this.rbXuanNianYes.AutoSize = true;
            this.rbXuanNianYes.Location = new System.Drawing.Point(188, 13);
            this.rbXuanNianYes.Name = "rbXuanNianYes";
            this.rbXuanNianYes.Size = new System.Drawing.Size(71, 16);
            this.rbXuanNianYes.TabIndex = 5;
            this.rbXuanNianYes.TabStop = true;
            this.rbXuanNianYes.Text = "悬念显示";
            this.rbXuanNianYes.UseVisualStyleBackColor = true;
            this.rbXuanNianYes.Click += new System.EventHandler(this.rbOrderShowOneByOne_Click);
            // 
            // rbXuanNianNone
            // 
            this.rbXuanNianNone.AutoCheck = false;
            this.rbXuanNianNone.AutoSize = true;
            this.rbXuanNianNone.Location = new System.Drawing.Point(97, 13);
            this.rbXuanNianNone.Name = "rbXuanNianNone";
            this.rbXuanNianNone.Size = new System.Drawing.Size(59, 16);
            this.rbXuanNianNone.TabIndex = 4;
            this.rbXuanNianNone.TabStop = true;
            this.rbXuanNianNone.Text = "无悬念";
            this.rbXuanNianNone.UseVisualStyleBackColor = true;
            this.rbXuanNianNone.Click += new System.EventHandler(this.rbOrderShowAll_Click);
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(14, 15);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(65, 12);
            this.label21.TabIndex = 3;
            this.label21.Text = "显示方式：";
            // 
            // rbXuanNianShowDesc
            // 
            this.rbXuanNianShowDesc.AutoCheck = false;
            this.rbXuanNianShowDesc.AutoSize = true;
            this.rbXuanNianShowDesc.Location = new System.Drawing.Point(188, 79);
            this.rbXuanNianShowDesc.Name = "rbXuanNianShowDesc";
            this.rbXuanNianShowDesc.Size = new System.Drawing.Size(71, 16);
            this.rbXuanNianShowDesc.TabIndex = 2;
            this.rbXuanNianShowDesc.TabStop = true;
            this.rbXuanNianShowDesc.Text = "由后向前";
            this.rbXuanNianShowDesc.UseVisualStyleBackColor = true;
            this.rbXuanNianShowDesc.Visible = false;
            this.rbXuanNianShowDesc.Click += new System.EventHandler(this.rbOrderShowDesc_Click);
            // 
            // rbXuanNianShowAsc
            // 
            this.rbXuanNianShowAsc.AutoCheck = false;
            this.rbXuanNianShowAsc.AutoSize = true;
            this.rbXuanNianShowAsc.Location = new System.Drawing.Point(97, 79);
            this.rbXuanNianShowAsc.Name = "rbXuanNianShowAsc";
            this.rbXuanNianShowAsc.Size = new System.Drawing.Size(71, 16);
            this.rbXuanNianShowAsc.TabIndex = 2;
            this.rbXuanNianShowAsc.TabStop = true;
            this.rbXuanNianShowAsc.Text = "由前向后";
            this.rbXuanNianShowAsc.UseVisualStyleBackColor = true;
            this.rbXuanNianShowAsc.Visible = false;
            this.rbXuanNianShowAsc.Click += new System.EventHandler(this.rbOrderShowAsc_Click);
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(14, 81);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(65, 12);
            this.label19.TabIndex = 0;
            this.label19.Text = "显示顺序：";
            this.label19.Visible = false;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(14, 47);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(65, 12);
            this.label15.TabIndex = 0;
            this.label15.Text = "悬念次数：";
            // 
            // LuckyItemEditForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(547, 243);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnSave);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.Name = "LuckyItemEditForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "奖项编辑对话框";
            this.Load += new System.EventHandler(this.LuckyItemEditForm_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.LuckyItemEditForm_KeyDown);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.LuckyItemEditForm_KeyPress);
            ((System.ComponentModel.ISupportInitialize)(this.pbxPreview)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.tpXuanNian.ResumeLayout(false);
            this.tpXuanNian.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.PictureBox pbxPreview;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.ComboBox cbxImage;
        private System.Windows.Forms.Button btnImportImage;
        private System.Windows.Forms.FontDialog fontDialog1;
        private System.Windows.Forms.ColorDialog colorDialog1;
        private System.Windows.Forms.TextBox tbxPrizeName;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cbxLuckyCount;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox tbxCaption;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox cbxGroupCount;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.CheckBox cbxIsAllowRepeatGoal;       
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.ComboBox cbxColumnCount;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.CheckBox cbxIsShowName;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.TextBox tbxNameOffsetY;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Button btnNameFont;
        private System.Windows.Forms.TextBox tbxRowSpace;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.ComboBox cbxShowType;
        private System.Windows.Forms.CheckBox cbxShowIndex;
        private System.Windows.Forms.CheckBox cbxIsUseCustomNameFont;
        private System.Windows.Forms.TextBox tbxNameOffsetX;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.RadioButton rbShowLIAlways;
        private System.Windows.Forms.RadioButton rbShowLIOnce;
        private System.Windows.Forms.RadioButton rbShowLINo;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox tbxShowIndexPrefix;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.TextBox tbxShowIndexSuffix;
        private System.Windows.Forms.CheckBox cbxHiddenInStartPage;
        private System.Windows.Forms.TabPage tpXuanNian;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.RadioButton rbXuanNianShowDesc;
        private System.Windows.Forms.RadioButton rbXuanNianShowAsc;
        private System.Windows.Forms.RadioButton rbXuanNianYes;
        private System.Windows.Forms.RadioButton rbXuanNianNone;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.ComboBox cbxXuanNianCount;

    }
}
