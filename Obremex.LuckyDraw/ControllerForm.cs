/*
 * Runs the operator console for a draw that is shown in a separate MainForm. Almost every button
 * and menu item forwards to that MainForm, either through a direct method or through a DoCmd call
 * with a command name. Load fills the screen picker and restores the pause setting. setTitle,
 * along with update_button (run on Activated and MouseMove), keeps the title, menu items and
 * button states in step with the trial, OEM and result-display flags. Setting changes are written
 * to Global.config as soon as they are made. A user close only hides the window, so the same
 * instance keeps its state for the next time it is shown.
 */
using Obremex.CommonLib;
using Obremex.CommonLib.App;
using Obremex.CommonLib.IO;
using Obremex.CommonLib.Model;
using Obremex.CommonLib.Net;
using Obremex.CommonLib.UI.WinForm;
using Obremex.CommonLib.Util;
using Obremex.Framework.Cloud;
using Obremex.Framework.UI.WinForm;
using Obremex.LuckyDraw.BLL;
using Obremex.LuckyDraw.Model;
using Obremex.LuckyDraw.UI;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Obremex.LuckyDraw
{
	public partial class ControllerForm : Form
	{
		/// <summary>
		/// Every forwarding handler dereferences this field, so it must be assigned before any of
		/// them run. Declaring it with this name hides the inherited Form.ParentForm property, so
		/// code that reaches this form through a Form reference gets the inherited property
		/// instead.
		/// </summary>
		public MainForm ParentForm;

		public ControllerForm()
		{
			InitializeComponent();
			// Set before the window exists: set in Load it makes a new window and Mono leaves the
			// first one on screen.
			ShowInTaskbar = false;
		}

		/// <summary>
		/// Load assigns Checked from the saved setting. When that value is "1", this handler fires
		/// during Load, so a saved pause is applied to playback at startup and written back
		/// unchanged.
		/// </summary>
		private void cbxMusicPause_CheckedChanged(object sender, EventArgs e)
		{
			if (!cbxMusicPause.Checked)
			{
				Mp3Manager.Instance.Resume();
			}
			else
				Mp3Manager.Instance.Pause();

			Obremex.CommonLib.App.Global.config.setValue("MusicPause", cbxMusicPause.Checked ? "1" : "0", true);
		}

		/// <summary>
		/// Scroll fires only when the user moves the bar, so the Value assignment in Load neither
		/// writes the setting nor calls SetVolume.
		/// </summary>
		private void tbVolume_Scroll(object sender, EventArgs e)
		{
			Mp3Manager.Instance.SetVolume(tbVolume.Value);
			Obremex.CommonLib.App.Global.config.setValue("Volume", tbVolume.Value.ToString(), true);
		}

		private void ControllerForm_Load(object sender, EventArgs e)
		{
			// The offline activation item shows for trial copies, or when registration for "All"
			// is missing. Debug mode forces it visible.
			tsmiOfflineActivate.Visible = Obremex.CommonLib.App.Global.IsTrial || !Obremex.LuckyDraw.Global.Instance.IsReg("All");
			if (Obremex.CommonLib.App.Global.IsDebugMode)
			{
				tsmiOfflineActivate.Visible = true;
			}
			// The trackbar keeps its default range of 0 to 10, so GetVolume must return a value in
			// that range. Any other value makes this assignment throw.
			tbVolume.Value = Mp3Manager.Instance.GetVolume();

			List<Dictionary> items = new List<Dictionary>();

			int index = 1;
			// Each screen gets one entry: the display text is 1-based, for example "屏幕2
			// 1920×1080", and the value is DeviceName, which the selection handler matches on.
			foreach (Screen screen in Screen.AllScreens)
			{
				string text = string.Format("屏幕{0} {1}×{2}{3}", index, screen.Bounds.Width,
				                            screen.Bounds.Height, screen.Primary ? "(主屏)" : "");
				items.Add(new Obremex.CommonLib.Model.Dictionary(){ Name = text, Value = screen.DeviceName});
				index++;
			}
			cbxScreen.DataSource = items;
			cbxScreen.ValueMember = "Value";
			cbxScreen.DisplayMember = "Name";

			// The screen preselected is the one holding the console's top-left corner.
			string curScreen = Screen.FromPoint(this.Location).DeviceName;
			
			cbxScreen.SelectedValue = curScreen;

			if (cbxScreen.Items.Count == 1)
			{
				cbxScreen.SelectedIndex = 0;
			}

			// The handler is attached only after the list is filled and preselected, so loading
			// never sends SwitchScreen to MainForm.
			cbxScreen.SelectedIndexChanged += new EventHandler(cbxScreen_SelectedIndexChanged);

			cbxMusicPause.Checked = Obremex.CommonLib.App.Global.config.getValue("MusicPause") == "1";

			setTitle();
		}

		/// <summary>
		/// The title has the form "&lt;product&gt;控制台 - &lt;version&gt; &lt;status&gt;". In OEM
		/// builds, the buy, website, help, member and update items are also hidden. This method
		/// runs again after offline activation to refresh the status text.
		/// </summary>
		public void setTitle()
		{
			string status = "";
			if (Obremex.CommonLib.App.Global.IsTrial)
			{
				status += "(试用版名单限制开通后不限)";
			}
			else
			{
				status += "（已注册）";
			}

			if (OEMManager.Instance.isOEM)
			{
				Text = string.Format("{0}控制台 - {1} {2}", OEMManager.Instance.ProductName, Application.ProductVersion, status);
				tsmiBuy.Visible = false;
				tsmiWebsite.Visible = false;
				tsmiHelp.Visible = false;
				tsmiMember.Visible = false;
				tsmiCheckUpdate.Visible = false;
			}
			else
			{
				Text = string.Format("{0}控制台 - {1} {2}", Application.ProductName, Application.ProductVersion, status);
			}
		}

		private void btnNext_Click(object sender, EventArgs e)
		{
		}

		private void btnLuckySetting_Click(object sender, EventArgs e)
		{
			ParentForm.ShowSettingForm();
		}

		private void btnBegin_Click(object sender, EventArgs e)
		{
		}

		private void btnNameList_Click(object sender, EventArgs e)
		{
		}

		private void pbxShutDown_MouseHover(object sender, EventArgs e)
		{
		}

		private void pbxShutDown_MouseLeave(object sender, EventArgs e)
		{
		}

		private void pbxShutDown_Click(object sender, EventArgs e)
		{ 
		}

		private void btnRestart_Click(object sender, EventArgs e)
		{
			ParentForm.Restart(true);
		}

		/// <summary>
		/// A new file named by the current tick count is written for each view, with one
		/// "yyyy-MM-dd HH:mm:ss message" line per result log. The file is opened only if it exists
		/// once the write attempt is over.
		/// </summary>
		private void btnViewResult_Click(object sender, EventArgs e)
		{
			List<Obremex.LuckyDraw.Model.Log> logs = Obremex.LuckyDraw.BLL.Log.query(LogType.Result);
			if (logs.Count == 0)
			{
				MessageBox.Show("尚未生成结果");
				return;
			}

			string filePath = string.Format("{0}\\log_{1}.txt", Global.Instance.ResultFolder, DateTime.Now.Ticks.ToString());
			string content = "";
			foreach (Obremex.LuckyDraw.Model.Log log in logs)
			{
				content += string.Format("{0} {1}\r\n", log.Time.ToString("yyyy-MM-dd HH:mm:ss"), log.Message);
			}

			if (!Obremex.CommonLib.IO.File.WriteFileContent(filePath, content))
			{
				MessageBox.Show("文件无法写入，请尝试以管理员身份运行");
			}

			if (System.IO.File.Exists(filePath))
			{
				MainForm.Open(filePath);
			}
			else
			{
				MessageBox.Show("抽奖结果尚未生成");
			}
		}

		private List<Dictionary> getLuckItems()
		{
			List<Dictionary> items = new List<Dictionary>();
			foreach (LuckyItem item in Global.CurSchema.LuckyItems)
			{
				string title = string.Format("{0} {1} 奖项{2}个", item.Title.Caption, item.PrizeName, item.LuckyCount);
				items.Add(new Obremex.CommonLib.Model.Dictionary() { Name = title, Value = title });
			}
			return items;
		}

		private void btnAddLucky_Click(object sender, EventArgs e)
		{
			ParentForm.add_lucky();
		}

		private void ControllerForm_Resize(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Only UserClosing is intercepted: the window hides and MainForm is activated instead. Any
		/// other close reason, such as application exit, goes ahead normally.
		/// </summary>
		private void ControllerForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			if (e.CloseReason == CloseReason.UserClosing)
			{
				ParentForm.Activate();
				Hide();
				e.Cancel = true;
			}
		}

		/// <summary>
		/// SelectedValue holds a DeviceName string, and it is null when nothing is selected. The
		/// matching Screen object is sent with SwitchScreen. If no screen matches, for example
		/// after a display is unplugged, nothing is sent.
		/// </summary>
		private void cbxScreen_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (cbxScreen.SelectedValue == null)
			{
				return;
			}
			foreach (Screen screen in Screen.AllScreens)
			{
				if (screen.DeviceName == cbxScreen.SelectedValue.ToString())
				{
					ParentForm.DoCmd("SwitchScreen", screen);
					return;
				}
			}

		}

		private void tsmiActivate_Click(object sender, EventArgs e)
		{
		}

		private void tsmiWebsite_Click(object sender, EventArgs e)
		{
			MainForm.Open(string.Format("http://{0}", Obremex.CommonLib.App.Global.OfficalDomain));
		}

		private void tsmiOpenAppFolder_Click(object sender, EventArgs e)
		{
			MainForm.Open(Application.StartupPath);
		}

		private void tsmiModifyPassword_Click(object sender, EventArgs e)
		{
			UserModifyPasswordFormV1 form = new UserModifyPasswordFormV1();
			form.ShowDialog();
		}

		private void tsmiLogin_Click(object sender, EventArgs e)
		{
			ParentForm.UserLogin();
		}

		private void tsmiHelp_Click(object sender, EventArgs e)
		{

		}

		private void tsmiBuy_Click(object sender, EventArgs e)
		{
			ParentForm.DoCmd("Buy", null);
		}

		/// <summary>
		/// When the site check fails, the user only sees a network hint and no request is made.
		/// </summary>
		private void tsmiCheckUpdate_Click(object sender, EventArgs e)
		{
			if (!Global.Instance.OfficalSiteIsOK)
			{
				MessageBox.Show("请检测网络，能在IE浏览器中打开官网后，退出软件重新登录");
				return;
			}

			CheckVersion(true);
		}

		/// <summary>
		/// The method fetches the page with a 2000 ms timeout, takes the text between the version
		/// tags, and compares dotted versions part by part as integers. For example, remote
		/// "3.10.0" against local "3.9.5": the first parts are equal, then 10 &gt; 9, so the remote
		/// is newer. A plain string comparison would have ranked it lower. The method returns
		/// silently if either side lacks exactly three parts, if any part fails to parse, or if
		/// nothing was found.
		/// </summary>
		private void CheckVersion(bool isTip = false)
		{
			string url = Global.Instance.OfficalSiteUrl + "/_ad/SydaBex.LuckyDraw.newversion.htm";


			PIWebRequest webReq = new PIWebRequest();
			webReq.Timeout = 2000;
			string html = webReq.getStringData(url, null, "utf-8", 1, true);


			string newVersion = StringHelper.getBlockContent(html, "<version>", "</version>");
			string curVersion = Application.ProductVersion;

			if (string.IsNullOrEmpty(newVersion))
			{
				return;
			}
			string[] arrNewVersion = newVersion.Split(new char[] { '.' });
			string[] arrCurVersion = curVersion.Split(new char[] { '.' });
			if (arrNewVersion.Length == 3 && arrCurVersion.Length == 3)
			{
				int curMainVersionPart = 0;
				if (!int.TryParse(arrCurVersion[0], out curMainVersionPart))
				{
					return;
				}
				int curSubVersionPart = 0;
				if (!int.TryParse(arrCurVersion[1], out curSubVersionPart))
				{
					return;
				}
				int curBuildVersionPart = 0;
				if (!int.TryParse(arrCurVersion[2], out curBuildVersionPart))
				{
					return;
				}

				int newMainVersionPart = 0;
				if (!int.TryParse(arrNewVersion[0], out newMainVersionPart))
				{
					return;
				}
				int newSubVersionPart = 0;
				if (!int.TryParse(arrNewVersion[1], out newSubVersionPart))
				{
					return;
				}
				int newBuildVersionPart = 0;
				if (!int.TryParse(arrNewVersion[2], out newBuildVersionPart))
				{
					return;
				}



				bool isNewVersion = false;
				if (newMainVersionPart > curMainVersionPart)
				{
					isNewVersion = true;
				}
				else if (newMainVersionPart == curMainVersionPart)
				{
					if (newSubVersionPart > curSubVersionPart)
					{
						isNewVersion = true;
					}
					else if (newSubVersionPart == curSubVersionPart)
					{
						if (newBuildVersionPart > curBuildVersionPart)
						{
							isNewVersion = true;
						}
					}
				}

				// A newer version prompts only when isTip is set. In every other case, "已是最新" is
				// shown, and that includes a local version higher than the remote one.
				if (isNewVersion)
				{
					if (isTip)
					{
						if (MessageBox.Show("已发现新版，是否立即更新？", "", MessageBoxButtons.YesNo) == DialogResult.Yes)
						{
							LiveUpdate();
						}
					}
				}
				else
				{
					MessageBox.Show("已是最新");
				}
			}
		}

		/// <summary>
		/// The flag is set before Close so that MainForm's closing code can see it.
		/// </summary>
		private void LiveUpdate()
		{
			ParentForm.isLaunchUpdate = true;
			ParentForm.Close();
		}

		private void btnCancelMan_Click(object sender, EventArgs e)
		{
			ParentForm.CancelMan();
		}

		private void btnAppendMan_Click(object sender, EventArgs e)
		{
			ParentForm.AppendMan();
			// A Close call from code also reports UserClosing, so it goes through FormClosing
			// above and only hides the console.
			this.Close();
		}

		private void ControllerForm_KeyDown(object sender, KeyEventArgs e)
		{
			KeyEvent(e);
		}

		/// <summary>
		/// KeyPreview is on, so keys pressed on any child control reach KeyDown first and are
		/// passed on to MainForm.KeyEvent. This method is public so the same forwarding can be used
		/// from outside.
		/// </summary>
		public void KeyEvent(KeyEventArgs e)
		{
			ParentForm.KeyEvent(e);
		}

		private void btnRemoveLucky_Click(object sender, EventArgs e)
		{
			ParentForm.RemoveLucky();
		}

		private void tsmiOfflineActivate_Click(object sender, EventArgs e)
		{
			URegisteForm frm = new URegisteForm();
			frm.ProductCode = Obremex.CommonLib.App.Global.ProductCode;
			if (frm.ShowDialog() == DialogResult.OK)
			{
				// Visibility is computed before IsTrial is cleared, so it still sees the trial
				// flag as it was before the dialog. setTitle then shows the registered status.
				tsmiOfflineActivate.Visible = Obremex.CommonLib.App.Global.IsTrial || !Obremex.LuckyDraw.Global.Instance.IsReg("All");
				Obremex.CommonLib.App.Global.IsTrial = false;
				setTitle();
			}
		}

		private void btnExportResult_Click(object sender, EventArgs e)
		{
			// The point is in button coordinates, so the export menu opens just past the button's
			// right edge, level with its top.
			contextMenuStripExport.Show(btnExportResult, new Point(btnExportResult.Width + 1, 0));
		}

		private void tsmiBak_Click(object sender, EventArgs e)
		{

			if (MessageBox.Show("该操作将转移所有数据到选择的U盘或目录，此操作可能需要花费几分钟的时间，需耐心等待。\r\n\r\n确定要继续吗？", "", MessageBoxButtons.YesNo) == DialogResult.No)
			{
				return;
			}
			FolderBrowserDialog dialog = new FolderBrowserDialog();
			if (dialog.ShowDialog() == DialogResult.OK)
			{
				// A timestamped subfolder, such as bradevan_20240101 120000, keeps repeated
				// backups to the same target apart. The whole program folder is copied, data
				// included.
				string folderTo = string.Format("{0}\\bradevan_{1}", dialog.SelectedPath, DateTime.Now.ToString("yyyyMMdd HHmmss"));
				Folder.Copy(Application.StartupPath, folderTo);
				MessageBox.Show("备份已成功。您可以将该备份目录复制到其他电脑，打开软件，重新激活即可使用。");
			}

		}

		private void worToolStripMenuItem_Click(object sender, EventArgs e)
		{
			string filePath = string.Format("{0}\\使用教程.doc", Application.StartupPath);
			if (System.IO.File.Exists(filePath))
			{
				MainForm.Open(filePath);
			}
		}

		private void tsmiOnlineHelp_Click(object sender, EventArgs e)
		{

		}

		private void btnShowCurrentLuckyResult_Click(object sender, EventArgs e)
		{

		}

		/// <summary>
		/// This is re-evaluated each time the menu activates, so the login item appears only while
		/// IsTrial is set.
		/// </summary>
		private void menuStrip1_MenuActivate(object sender, EventArgs e)
		{
			tsmiLogin.Visible = Obremex.CommonLib.App.Global.IsTrial;
		}

		private void tsmiTaobaoBuy_Click(object sender, EventArgs e)
		{
			MainForm.Open("https://shop.example/");
		}

		private void tsmiWebBuy_Click(object sender, EventArgs e)
		{

		}

		private void groupBox3_Enter(object sender, EventArgs e)
		{

		}

		private void tsmiMemberCenter_Click(object sender, EventArgs e)
		{
			MainForm.Open(Obremex.CommonLib.App.Global.OfficalWebsite + "/member/");
		}

		private void ControllerForm_Activated(object sender, EventArgs e)
		{
			update_button();
		}

		private void ControllerForm_Shown(object sender, EventArgs e)
		{
		
		}

		private void ControllerForm_StyleChanged(object sender, EventArgs e)
		{
		}

		private void ControllerForm_MouseMove(object sender, MouseEventArgs e)
		{
			update_button();
		}

		/// <summary>
		/// The four draw-altering buttons are disabled while results are being shown. The check
		/// runs on Activated and on MouseMove, and MouseMove fires only over the form's own
		/// surface, not over its child controls.
		/// </summary>
		private void update_button()
		{
			btnAddLucky.Enabled = !Global.schemaManager.IsShowResult;
			btnRemoveLucky.Enabled = !Global.schemaManager.IsShowResult;
			btnAppendMan.Enabled = !Global.schemaManager.IsShowResult;
			btnCancelMan.Enabled = !Global.schemaManager.IsShowResult;
		}

		/// <summary>
		/// Both export items call ExportResult with true; they differ only in the format name.
		/// </summary>
		private void tsmiExportTxt_Click(object sender, EventArgs e)
		{
			ParentForm.ExportResult("txt", true);
		}

		private void tsmiExportExcel_Click(object sender, EventArgs e)
		{
			ParentForm.ExportResult("excel", true);
		}

		private void btnSetPassword_Click(object sender, EventArgs e)
		{
			ModifyPasswordForm form = new ModifyPasswordForm();
			// The config is written only when the dialog returns OK.
			if (form.ShowDialog() == DialogResult.OK)
			{
				Obremex.CommonLib.App.Global.config.setValue("SettingPassword", form.Password, true);
				MessageBox.Show("密码设置成功");
			}
		}

		private void tsmiViewLog_Click(object sender, EventArgs e)
		{
			// This points to today's log, for example log\20240101.log under the program folder.
			// If nothing has been logged yet today, nothing opens.
			string logFile = string.Format("{0}\\log\\{1}.log", Application.StartupPath, DateTime.Now.ToString("yyyyMMdd"));
			if (System.IO.File.Exists(logFile))
			{
				MainForm.Open(logFile);
			}
		}

		private void btnSetting_Click(object sender, EventArgs e)
		{

		}

		private void 设置ToolStripMenuItem_Click(object sender, EventArgs e)
		{

		}

		/// <summary>
		/// These menu handlers pass command names as strings, and the compiler does not catch a
		/// misspelt name that MainForm.DoCmd fails to recognise.
		/// </summary>
		private void tsmiSystemSetting_Click(object sender, EventArgs e)
		{
			ParentForm.DoCmd("SystemSetting", null);
		}

		private void tsmiNameManager_Click(object sender, EventArgs e)
		{
			ParentForm.DoCmd("NameManage", null);
		}

		private void tsmiSetting_Click(object sender, EventArgs e)
		{
			ParentForm.DoCmd("Setting", null);
		}

		private void tsmiDesignMode_Click(object sender, EventArgs e)
		{
			ParentForm.DoCmd("DesignMode", null);
		}

		private void tsmiPrint_Click(object sender, EventArgs e)
		{
			ParentForm.DoCmd("Print", null);
		}

		private void btnPlayBanJiang_Click(object sender, EventArgs e)
		{
			ParentForm.DoCmd("BanJiang", null);
		}

		private void 各网站使用教程ToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// The four help items each open a page built on OfficalWebsite, in the order they
			// appear in the menu.
			MainForm.Open(Obremex.CommonLib.App.Global.OfficalWebsite + "/LuckyDraw-help.htm");
		}

		private void 自助答疑ToolStripMenuItem_Click(object sender, EventArgs e)
		{
			MainForm.Open(Obremex.CommonLib.App.Global.OfficalWebsite + "/QuestionView.aspx");
		}

		private void 提交工单ToolStripMenuItem1_Click(object sender, EventArgs e)
		{
			MainForm.Open(Obremex.CommonLib.App.Global.OfficalWebsite + "/member/WorkOrderManage.aspx");
		}

		private void 紧急状况联系我们ToolStripMenuItem_Click(object sender, EventArgs e)
		{
			MainForm.Open(Obremex.CommonLib.App.Global.OfficalWebsite + "/contact.htm");
		}

		private void 更多ToolStripMenuItem_DropDownOpening(object sender, EventArgs e)
		{
			// This runs each time the menu opens, so in debug mode it undoes any hiding done after
			// offline activation.
			if (Obremex.CommonLib.App.Global.IsDebugMode)
			{
				tsmiOfflineActivate.Visible = true;
			}
		}

		private void btnChangeOrder_Click(object sender, EventArgs e)
		{
			ParentForm.DoCmd("ChangeOrder",null);
		}

		private void tsmiViewLicenseInfo_Click(object sender, EventArgs e)
		{
			LicenseInfoForm form = new LicenseInfoForm();
			form.ShowDialog();
		}

		private void menuStrip1_Paint(object sender, PaintEventArgs e)
		{
			// This is re-evaluated on every repaint of the strip, so the license item follows
			// changes to IsTrial once the strip is redrawn.
			tsmiViewLicenseInfo.Visible = !Obremex.CommonLib.App.Global.IsTrial;
		}

		private void btnNewResultScreen_Click(object sender, EventArgs e)
		{
			// Each click creates a new window; earlier ones are left open. Making the console its
			// owner keeps the window above the console and closes it along with the console.
			// LoadData runs before Show, so the window already has content when it first appears.
			ResultScrollForm form = new ResultScrollForm(ParentForm);
			form.Owner = this;
			form.LoadData();
			form.Show();
		}

		private void tsmiAutoLayout_Click(object sender, EventArgs e)
		{
			ParentForm.DoCmd("AutoLayout", null);
		}
	}
}
