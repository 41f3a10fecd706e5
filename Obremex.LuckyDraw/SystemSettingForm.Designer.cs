namespace Obremex.LuckyDraw
{
    partial class SystemSettingForm
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
        /// 设计器支持所需的方法
        /// </summary>
        private void InitializeComponent()
        {
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.txtShortKeyMiniBox = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.txtShortKeyEndScroll = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtShortKeyCallSetting = new System.Windows.Forms.TextBox();
            this.txtShortKeyRestart = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.txtShortKeyBanJiang = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txtShortKeyName = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.txtShortKeyMuteSwitch = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.txtShortKeyCallController = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.txtShortKeyEndScrollResult = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.txtShortKeyBeginScrollResult = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.txtShortKeyStartScroll2 = new System.Windows.Forms.TextBox();
            this.txtShortKeyStartScroll = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.tpPrint = new System.Windows.Forms.TabPage();
            this.label1 = new System.Windows.Forms.Label();
            this.cbxPrintMode = new System.Windows.Forms.ComboBox();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.tpOther = new System.Windows.Forms.TabPage();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label15 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.cbxScrollDelay = new System.Windows.Forms.ComboBox();
            this.cbxIsShowScrollTip = new System.Windows.Forms.CheckBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.cbxPrintIndex = new System.Windows.Forms.CheckBox();
            this.cbxPrintLuckyMan = new System.Windows.Forms.CheckBox();
            this.cbxPrintLuckyName = new System.Windows.Forms.CheckBox();
            this.cbxLuckyPrize = new System.Windows.Forms.CheckBox();
            this.cbxRemark = new System.Windows.Forms.CheckBox();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tpPrint.SuspendLayout();
            this.tpOther.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tpPrint);
            this.tabControl1.Controls.Add(this.tpOther);
            this.tabControl1.Location = new System.Drawing.Point(13, 13);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(551, 242);
            this.tabControl1.TabIndex = 0;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.txtShortKeyMiniBox);
            this.tabPage1.Controls.Add(this.label12);
            this.tabPage1.Controls.Add(this.txtShortKeyEndScroll);
            this.tabPage1.Controls.Add(this.label3);
            this.tabPage1.Controls.Add(this.txtShortKeyCallSetting);
            this.tabPage1.Controls.Add(this.txtShortKeyRestart);
            this.tabPage1.Controls.Add(this.label4);
            this.tabPage1.Controls.Add(this.label10);
            this.tabPage1.Controls.Add(this.txtShortKeyBanJiang);
            this.tabPage1.Controls.Add(this.label5);
            this.tabPage1.Controls.Add(this.txtShortKeyName);
            this.tabPage1.Controls.Add(this.label6);
            this.tabPage1.Controls.Add(this.txtShortKeyMuteSwitch);
            this.tabPage1.Controls.Add(this.label11);
            this.tabPage1.Controls.Add(this.txtShortKeyCallController);
            this.tabPage1.Controls.Add(this.label9);
            this.tabPage1.Controls.Add(this.txtShortKeyEndScrollResult);
            this.tabPage1.Controls.Add(this.label8);
            this.tabPage1.Controls.Add(this.txtShortKeyBeginScrollResult);
            this.tabPage1.Controls.Add(this.label7);
            this.tabPage1.Controls.Add(this.txtShortKeyStartScroll2);
            this.tabPage1.Controls.Add(this.txtShortKeyStartScroll);
            this.tabPage1.Controls.Add(this.label2);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(543, 216);
            this.tabPage1.TabIndex = 2;
            this.tabPage1.Text = "快捷键设置";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // txtShortKeyMiniBox
            // 
            this.txtShortKeyMiniBox.Location = new System.Drawing.Point(409, 42);
            this.txtShortKeyMiniBox.Name = "txtShortKeyMiniBox";
            this.txtShortKeyMiniBox.ReadOnly = true;
            this.txtShortKeyMiniBox.Size = new System.Drawing.Size(119, 21);
            this.txtShortKeyMiniBox.TabIndex = 3;
            this.txtShortKeyMiniBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtShortKeyMiniBox_KeyDown);
            this.txtShortKeyMiniBox.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtShortKeyMiniBox_KeyUp);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(290, 46);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(53, 12);
            this.label12.TabIndex = 2;
            this.label12.Text = "最小化: ";
            // 
            // txtShortKeyEndScroll
            // 
            this.txtShortKeyEndScroll.Location = new System.Drawing.Point(409, 15);
            this.txtShortKeyEndScroll.Name = "txtShortKeyEndScroll";
            this.txtShortKeyEndScroll.ReadOnly = true;
            this.txtShortKeyEndScroll.Size = new System.Drawing.Size(119, 21);
            this.txtShortKeyEndScroll.TabIndex = 1;
            this.txtShortKeyEndScroll.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtShortKeyEndScroll_KeyDown);
            this.txtShortKeyEndScroll.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtShortKeyEndScroll_KeyUp);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(272, 20);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(137, 12);
            this.label3.TabIndex = 0;
            this.label3.Text = "仅停止滚动(拍奖专用): ";
            // 
            // txtShortKeyCallSetting
            // 
            this.txtShortKeyCallSetting.Location = new System.Drawing.Point(135, 153);
            this.txtShortKeyCallSetting.Name = "txtShortKeyCallSetting";
            this.txtShortKeyCallSetting.ReadOnly = true;
            this.txtShortKeyCallSetting.Size = new System.Drawing.Size(119, 21);
            this.txtShortKeyCallSetting.TabIndex = 1;
            this.txtShortKeyCallSetting.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtShortKeyCallSetting_KeyDown);
            this.txtShortKeyCallSetting.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtShortKeyCallSetting_KeyUp);
            // 
            // txtShortKeyRestart
            // 
            this.txtShortKeyRestart.Location = new System.Drawing.Point(409, 153);
            this.txtShortKeyRestart.Name = "txtShortKeyRestart";
            this.txtShortKeyRestart.ReadOnly = true;
            this.txtShortKeyRestart.Size = new System.Drawing.Size(119, 21);
            this.txtShortKeyRestart.TabIndex = 1;
            this.txtShortKeyRestart.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtShortKeyRestart_KeyDown);
            this.txtShortKeyRestart.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtShortKeyRestart_KeyUp);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(10, 156);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(119, 12);
            this.label4.TabIndex = 0;
            this.label4.Text = "显示/隐藏奖项设置: ";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(344, 157);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(65, 12);
            this.label10.TabIndex = 0;
            this.label10.Text = "重置抽奖: ";
            // 
            // txtShortKeyBanJiang
            // 
            this.txtShortKeyBanJiang.Location = new System.Drawing.Point(135, 185);
            this.txtShortKeyBanJiang.Name = "txtShortKeyBanJiang";
            this.txtShortKeyBanJiang.ReadOnly = true;
            this.txtShortKeyBanJiang.Size = new System.Drawing.Size(119, 21);
            this.txtShortKeyBanJiang.TabIndex = 1;
            this.txtShortKeyBanJiang.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtShortKeyBanJiang_KeyDown);
            this.txtShortKeyBanJiang.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtShortKeyBanJiang_KeyUp);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(43, 189);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(83, 12);
            this.label5.TabIndex = 0;
            this.label5.Text = "播放颁奖音乐:";
            // 
            // txtShortKeyName
            // 
            this.txtShortKeyName.Location = new System.Drawing.Point(409, 121);
            this.txtShortKeyName.Name = "txtShortKeyName";
            this.txtShortKeyName.ReadOnly = true;
            this.txtShortKeyName.Size = new System.Drawing.Size(119, 21);
            this.txtShortKeyName.TabIndex = 1;
            this.txtShortKeyName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtShortKeyNameSwitch_KeyDown);
            this.txtShortKeyName.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtShortKeyNameSwitch_KeyUp);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(344, 124);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(59, 12);
            this.label6.TabIndex = 0;
            this.label6.Text = "显示名单:";
            // 
            // txtShortKeyMuteSwitch
            // 
            this.txtShortKeyMuteSwitch.Location = new System.Drawing.Point(409, 185);
            this.txtShortKeyMuteSwitch.Name = "txtShortKeyMuteSwitch";
            this.txtShortKeyMuteSwitch.ReadOnly = true;
            this.txtShortKeyMuteSwitch.Size = new System.Drawing.Size(119, 21);
            this.txtShortKeyMuteSwitch.TabIndex = 1;
            this.txtShortKeyMuteSwitch.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtShortKeyMuteSwitch_KeyDown);
            this.txtShortKeyMuteSwitch.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtShortKeyMuteSwitch_KeyUp);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(317, 189);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(89, 12);
            this.label11.TabIndex = 0;
            this.label11.Text = "播放/暂停声音:";
            // 
            // txtShortKeyCallController
            // 
            this.txtShortKeyCallController.Location = new System.Drawing.Point(135, 120);
            this.txtShortKeyCallController.Name = "txtShortKeyCallController";
            this.txtShortKeyCallController.ReadOnly = true;
            this.txtShortKeyCallController.Size = new System.Drawing.Size(119, 21);
            this.txtShortKeyCallController.TabIndex = 1;
            this.txtShortKeyCallController.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtShortKeyCallController_KeyDown);
            this.txtShortKeyCallController.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtShortKeyCallController_KeyUp);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(25, 124);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(107, 12);
            this.label9.TabIndex = 0;
            this.label9.Text = "显示/隐藏控制台: ";
            // 
            // txtShortKeyEndScrollResult
            // 
            this.txtShortKeyEndScrollResult.Location = new System.Drawing.Point(409, 88);
            this.txtShortKeyEndScrollResult.Name = "txtShortKeyEndScrollResult";
            this.txtShortKeyEndScrollResult.ReadOnly = true;
            this.txtShortKeyEndScrollResult.Size = new System.Drawing.Size(119, 21);
            this.txtShortKeyEndScrollResult.TabIndex = 1;
            this.txtShortKeyEndScrollResult.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtShortKeyEndScrollResult_KeyDown);
            this.txtShortKeyEndScrollResult.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtShortKeyEndScrollResult_KeyUp);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(290, 93);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(119, 12);
            this.label8.TabIndex = 0;
            this.label8.Text = "显示/隐藏指定结果: ";
            // 
            // txtShortKeyBeginScrollResult
            // 
            this.txtShortKeyBeginScrollResult.Location = new System.Drawing.Point(135, 88);
            this.txtShortKeyBeginScrollResult.Name = "txtShortKeyBeginScrollResult";
            this.txtShortKeyBeginScrollResult.ReadOnly = true;
            this.txtShortKeyBeginScrollResult.Size = new System.Drawing.Size(119, 21);
            this.txtShortKeyBeginScrollResult.TabIndex = 1;
            this.txtShortKeyBeginScrollResult.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtShortKeyBeginScrollResult_KeyDown);
            this.txtShortKeyBeginScrollResult.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtShortKeyBeginScrollResult_KeyUp);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(13, 93);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(119, 12);
            this.label7.TabIndex = 0;
            this.label7.Text = "显示/隐藏全部结果: ";
            // 
            // txtShortKeyStartScroll2
            // 
            this.txtShortKeyStartScroll2.Location = new System.Drawing.Point(135, 42);
            this.txtShortKeyStartScroll2.Name = "txtShortKeyStartScroll2";
            this.txtShortKeyStartScroll2.ReadOnly = true;
            this.txtShortKeyStartScroll2.Size = new System.Drawing.Size(119, 21);
            this.txtShortKeyStartScroll2.TabIndex = 1;
            this.txtShortKeyStartScroll2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtShortKeyStartScroll2_KeyDown);
            this.txtShortKeyStartScroll2.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtShortKeyStartScroll2_KeyUp);
            // 
            // txtShortKeyStartScroll
            // 
            this.txtShortKeyStartScroll.Location = new System.Drawing.Point(135, 15);
            this.txtShortKeyStartScroll.Name = "txtShortKeyStartScroll";
            this.txtShortKeyStartScroll.ReadOnly = true;
            this.txtShortKeyStartScroll.Size = new System.Drawing.Size(119, 21);
            this.txtShortKeyStartScroll.TabIndex = 1;
            this.txtShortKeyStartScroll.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtShortKeyStartScroll_KeyDown);
            this.txtShortKeyStartScroll.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtShortKeyStartScroll_KeyUp);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(37, 20);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(95, 12);
            this.label2.TabIndex = 0;
            this.label2.Text = "开始/停止滚动: ";
            // 
            // tpPrint
            // 
            this.tpPrint.Controls.Add(this.groupBox1);
            this.tpPrint.Controls.Add(this.label1);
            this.tpPrint.Controls.Add(this.cbxPrintMode);
            this.tpPrint.Location = new System.Drawing.Point(4, 22);
            this.tpPrint.Name = "tpPrint";
            this.tpPrint.Padding = new System.Windows.Forms.Padding(3);
            this.tpPrint.Size = new System.Drawing.Size(543, 216);
            this.tpPrint.TabIndex = 3;
            this.tpPrint.Text = "打印设置";
            this.tpPrint.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 23);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 12);
            this.label1.TabIndex = 2;
            this.label1.Text = "自动打印：";
            // 
            // cbxPrintMode
            // 
            this.cbxPrintMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxPrintMode.FormattingEnabled = true;
            this.cbxPrintMode.Location = new System.Drawing.Point(79, 19);
            this.cbxPrintMode.Name = "cbxPrintMode";
            this.cbxPrintMode.Size = new System.Drawing.Size(121, 20);
            this.cbxPrintMode.TabIndex = 1;
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(396, 261);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 1;
            this.btnSave.Text = "保存";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(477, 261);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 1;
            this.btnClose.Text = "关闭";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // tpOther
            // 
            this.tpOther.Controls.Add(this.groupBox2);
            this.tpOther.Controls.Add(this.cbxIsShowScrollTip);
            this.tpOther.Location = new System.Drawing.Point(4, 22);
            this.tpOther.Name = "tpOther";
            this.tpOther.Padding = new System.Windows.Forms.Padding(3);
            this.tpOther.Size = new System.Drawing.Size(543, 216);
            this.tpOther.TabIndex = 4;
            this.tpOther.Text = "其他设置";
            this.tpOther.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.label15);
            this.groupBox2.Controls.Add(this.label14);
            this.groupBox2.Controls.Add(this.cbxScrollDelay);
            this.groupBox2.Location = new System.Drawing.Point(9, 135);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(524, 68);
            this.groupBox2.TabIndex = 8;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "防误拍保护";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(243, 36);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(17, 12);
            this.label15.TabIndex = 2;
            this.label15.Text = "秒";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(11, 35);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(149, 12);
            this.label14.TabIndex = 2;
            this.label14.Text = "两次摇奖间隔时间需大于：";
            // 
            // cbxScrollDelay
            // 
            this.cbxScrollDelay.FormattingEnabled = true;
            this.cbxScrollDelay.Location = new System.Drawing.Point(160, 31);
            this.cbxScrollDelay.Name = "cbxScrollDelay";
            this.cbxScrollDelay.Size = new System.Drawing.Size(79, 20);
            this.cbxScrollDelay.TabIndex = 1;
            // 
            // cbxIsShowScrollTip
            // 
            this.cbxIsShowScrollTip.AutoSize = true;
            this.cbxIsShowScrollTip.Location = new System.Drawing.Point(9, 6);
            this.cbxIsShowScrollTip.Name = "cbxIsShowScrollTip";
            this.cbxIsShowScrollTip.Size = new System.Drawing.Size(168, 16);
            this.cbxIsShowScrollTip.TabIndex = 7;
            this.cbxIsShowScrollTip.Text = "显示“点此开始滚动提示”";
            this.cbxIsShowScrollTip.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.cbxRemark);
            this.groupBox1.Controls.Add(this.cbxLuckyPrize);
            this.groupBox1.Controls.Add(this.cbxPrintLuckyName);
            this.groupBox1.Controls.Add(this.cbxPrintLuckyMan);
            this.groupBox1.Controls.Add(this.cbxPrintIndex);
            this.groupBox1.Location = new System.Drawing.Point(6, 62);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(529, 148);
            this.groupBox1.TabIndex = 3;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "打印表格";
            // 
            // cbxPrintIndex
            // 
            this.cbxPrintIndex.AutoSize = true;
            this.cbxPrintIndex.Location = new System.Drawing.Point(8, 26);
            this.cbxPrintIndex.Name = "cbxPrintIndex";
            this.cbxPrintIndex.Size = new System.Drawing.Size(48, 16);
            this.cbxPrintIndex.TabIndex = 0;
            this.cbxPrintIndex.Text = "序号";
            this.cbxPrintIndex.UseVisualStyleBackColor = true;
            // 
            // cbxPrintLuckyMan
            // 
            this.cbxPrintLuckyMan.AutoSize = true;
            this.cbxPrintLuckyMan.Location = new System.Drawing.Point(8, 48);
            this.cbxPrintLuckyMan.Name = "cbxPrintLuckyMan";
            this.cbxPrintLuckyMan.Size = new System.Drawing.Size(60, 16);
            this.cbxPrintLuckyMan.TabIndex = 0;
            this.cbxPrintLuckyMan.Text = "中奖人";
            this.cbxPrintLuckyMan.UseVisualStyleBackColor = true;
            // 
            // cbxPrintLuckyName
            // 
            this.cbxPrintLuckyName.AutoSize = true;
            this.cbxPrintLuckyName.Location = new System.Drawing.Point(8, 70);
            this.cbxPrintLuckyName.Name = "cbxPrintLuckyName";
            this.cbxPrintLuckyName.Size = new System.Drawing.Size(48, 16);
            this.cbxPrintLuckyName.TabIndex = 0;
            this.cbxPrintLuckyName.Text = "奖项";
            this.cbxPrintLuckyName.UseVisualStyleBackColor = true;
            // 
            // cbxLuckyPrize
            // 
            this.cbxLuckyPrize.AutoSize = true;
            this.cbxLuckyPrize.Location = new System.Drawing.Point(8, 92);
            this.cbxLuckyPrize.Name = "cbxLuckyPrize";
            this.cbxLuckyPrize.Size = new System.Drawing.Size(48, 16);
            this.cbxLuckyPrize.TabIndex = 0;
            this.cbxLuckyPrize.Text = "奖品";
            this.cbxLuckyPrize.UseVisualStyleBackColor = true;
            // 
            // cbxRemark
            // 
            this.cbxRemark.AutoSize = true;
            this.cbxRemark.Location = new System.Drawing.Point(8, 114);
            this.cbxRemark.Name = "cbxRemark";
            this.cbxRemark.Size = new System.Drawing.Size(48, 16);
            this.cbxRemark.TabIndex = 0;
            this.cbxRemark.Text = "备注";
            this.cbxRemark.UseVisualStyleBackColor = true;
            // 
            // SystemSettingForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(576, 293);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.tabControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "SystemSettingForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "系统设置";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SystemSettingForm_FormClosing);
            this.Load += new System.EventHandler(this.SystemSettingForm_Load);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.tpPrint.ResumeLayout(false);
            this.tpPrint.PerformLayout();
            this.tpOther.ResumeLayout(false);
            this.tpOther.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtShortKeyStartScroll;
        private System.Windows.Forms.TextBox txtShortKeyEndScroll;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtShortKeyRestart;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox txtShortKeyCallController;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox txtShortKeyEndScrollResult;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox txtShortKeyBeginScrollResult;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox txtShortKeyMuteSwitch;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox txtShortKeyStartScroll2;
        private System.Windows.Forms.TabPage tpPrint;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cbxPrintMode;
        private System.Windows.Forms.TextBox txtShortKeyCallSetting;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtShortKeyBanJiang;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtShortKeyName;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox txtShortKeyMiniBox;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TabPage tpOther;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.ComboBox cbxScrollDelay;
        private System.Windows.Forms.CheckBox cbxIsShowScrollTip;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox cbxPrintIndex;
        private System.Windows.Forms.CheckBox cbxPrintLuckyMan;
        private System.Windows.Forms.CheckBox cbxLuckyPrize;
        private System.Windows.Forms.CheckBox cbxPrintLuckyName;
        private System.Windows.Forms.CheckBox cbxRemark;
    }
}
