/*
 * Edits the current lucky-draw scheme held in Global.CurSchema, which is shared with the rest of
 * the program, across three tabs: basic settings, prizes and sounds. Reset fills the controls from
 * that scheme each time the form becomes visible and after a scheme switch. Most combo and
 * checkbox handlers then write straight back into the scheme object, while titles, sort order,
 * scroll speed and the prize list reach it only through Save2CurrentSchema. The prize grid is the
 * working prize list: each row's Tag is a LuckyItem, and the list is rebuilt from the rows in
 * display order on save or export. Image and sound pickers list and copy files under Schema
 * folders beside the executable and store only file names in the scheme. Each shortcut box runs a
 * KeyDown that fills one shared ShortKey model, then a KeyUp that stores it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using BaseLib;
using BaseLib.BLL;
using Obremex.CommonLib.App;
using Obremex.CommonLib.Image;
using Obremex.CommonLib.IO;
using Obremex.CommonLib.UI.WinForm;
using Obremex.LuckyDraw;
using Obremex.LuckyDraw.BLL;
using Obremex.LuckyDraw.Model;
using Obremex.LuckyDraw.Schema;
using Obremex.LuckyDraw.UI;


namespace Obremex.LuckyDraw
{
    /// <summary>
    /// The form keeps almost no state of its own; apart from the grid rows and the shortcut model,
    /// every handler reads and writes the scheme that the main form also uses.
    /// </summary>
    public class SceneSettingForm2 : System.Windows.Forms.Form
    {
        /// <summary>
        /// Must be assigned by whoever creates the form before a scheme is switched or a key is
        /// forwarded; SelectSchema and KeyEvent call it without a null check.
        /// </summary>
        public MainForm ParentForm;
        /// <summary>
        /// Owns components such as cmsLuckyItem, which is built with this container, and is
        /// disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tpLuckyItem;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnClose;
        /// <summary>
        /// Read-only grid with full-row selection and no user-added or user-deleted rows, so rows
        /// change only through UpdateDGVR, the move handlers and the delete menu item.
        /// </summary>
        private System.Windows.Forms.DataGridView dgvLuckyItem;
        private System.Windows.Forms.FontDialog fontDialog1;
        /// <summary>
        /// Seeded with the subtitle's current color before it opens.
        /// </summary>
        private System.Windows.Forms.ColorDialog colorDialog1;
        private System.Windows.Forms.Button btnAdd;
        /// <summary>
        /// Has no change handler; its state is read only when Save2CurrentSchema copies it into
        /// IsDescOrder.
        /// </summary>
        private System.Windows.Forms.CheckBox cbxDescOrder;
        /// <summary>
        /// Shared by the font buttons: each one gives it a new Font built from stored values, then
        /// disposes that Font once the dialog closes.
        /// </summary>
        private System.Windows.Forms.FontDialog fontDialog2;
        private System.Windows.Forms.FontDialog fontDialog3;
        /// <summary>
        /// Used only by btnSchemaExport_Click, which sets its folder, filter and extension before
        /// each showing.
        /// </summary>
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        /// <summary>
        /// Columns 0–4 in the order of the AddRange call in InitializeComponent are title, prize
        /// name, count, image name and the edit button. UpdateDGVR writes cells by these indexes,
        /// so changing that order changes what each cell shows.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        private System.Windows.Forms.DataGridViewTextBoxColumn cName;
        private System.Windows.Forms.DataGridViewTextBoxColumn cCount;
        private System.Windows.Forms.DataGridViewTextBoxColumn cImageName;
        private System.Windows.Forms.DataGridViewButtonColumn Column2;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.Button btnImportBGMusic;
        private System.Windows.Forms.ComboBox cbxBackgroundMusic;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox cbxPrizeShowMusic;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.ComboBox cbxResultMusic;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox cbxScrollStartMusic;
        private System.Windows.Forms.Label label41;
        private System.Windows.Forms.ComboBox cbxGoalMusic;
        private System.Windows.Forms.Label label43;
        private System.Windows.Forms.TabPage tabPage4;
        private System.Windows.Forms.Button btnImportBGImageResult;
        private System.Windows.Forms.ComboBox cbxBackground;
        private System.Windows.Forms.TextBox tbxSubTitle;
        private System.Windows.Forms.TextBox tbxTitle;
        private System.Windows.Forms.Label label44;
        private System.Windows.Forms.Label label45;
        private System.Windows.Forms.Label label46;
        private System.Windows.Forms.Button btnSchemaExport;
        private System.Windows.Forms.CheckBox cbxSubTitleIsScroll;
        private System.Windows.Forms.Label label1;
        /// <summary>
        /// Lists every file in the Schema folder. A user choice loads the chosen file as the
        /// current scheme through SelectSchema.
        /// </summary>
        private System.Windows.Forms.ComboBox cbxSchema;
        /// <summary>
        /// The grid's right-click menu; its four items call edit, delete, move up and move down.
        /// </summary>
        private System.Windows.Forms.ContextMenuStrip cmsLuckyItem;
        private System.Windows.Forms.ToolStripMenuItem tsmiModifyLuckyItem;
        private System.Windows.Forms.ToolStripMenuItem tsmiDeleteLuckyItem;
        private System.Windows.Forms.ToolStripMenuItem tsmiMoveUpLuckyItem;
        private System.Windows.Forms.ToolStripMenuItem tsmiMoveDownLuckyItem;
        private System.Windows.Forms.Button btnImportResultMusic;
        private System.Windows.Forms.Button btnImportGoalMusic;
        private System.Windows.Forms.Button btnImportSrollMusic;
        private System.Windows.Forms.Button btnImportPrizeShowMusic;
        private System.Windows.Forms.TextBox tbxLuckyItemUnit;
        private System.Windows.Forms.Label label38;
        private System.Windows.Forms.TrackBar tbResultScrollSpeed;
        private System.Windows.Forms.Label lblResultScrollSpeed;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Button btnImportSrollStopMusic;
        private System.Windows.Forms.ComboBox cbxScrollStopMusic;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.ComboBox cbxBackgroundResult;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Button btnImportBGImage;
        private System.Windows.Forms.Button btnImportLogoImage;
        private System.Windows.Forms.ComboBox cbxLogo;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.ComboBox cbxBanJiangMusic;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btnImportBanJiangMusic;
        private System.Windows.Forms.Button btnImportCustomImage;
        private System.Windows.Forms.ComboBox cbxCustomPicture;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button btnCopy;
        /// <summary>
        /// Reflects the application setting IsAutoShowPrize rather than a scheme field, so
        /// switching schemes does not change it.
        /// </summary>
        private System.Windows.Forms.CheckBox cbxAutoShowPrize;
        private System.Windows.Forms.ComboBox cbxXuanNianMusic;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Button btnImportXuanNianMusic;
        /// <summary>
        /// One shortcut model shared by every shortcut box: convert2Key fills it on KeyDown and
        /// save_short_key stores it on KeyUp, so both run for the same box in that order.
        /// </summary>
        Model.ShortKey modelShortKey = new Model.ShortKey();
        /// <summary>
        /// Only builds the controls; nothing is read from the scheme until the form becomes visible
        /// and Reset runs.
        /// </summary>
        public SceneSettingForm2()
        {
            InitializeComponent();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // ResetResult runs before validation and before writing, so it happens even when the
            // save is rejected or fails.
            Global.CurSchema.ResetResult(true);
            // When a row fails validation, Save2CurrentSchema first shows its own message naming
            // the reason, and the failure message below follows it.
            if (Save2CurrentSchema())
            {
                // The success message tells the user that prize changes take effect only after the
                // draw is reset.
                MessageBox.Show($"保存成功。\n\n奖项设置相关改动，需要重置抽奖才能生效。");
            }
            else
            {
                MessageBox.Show("保存失败");
            }
        }
        //保存到当前方案
        bool Save2CurrentSchema()
        {
            // Copies the form into Global.CurSchema and writes it through Schema.Save. The prize
            // list is cleared and rebuilt from the grid rows in display order, so grid order
            // becomes prize order, and reordering in the grid reaches the scheme only here. Returns
            // false at the first invalid row, leaving LuckyItems as they were.
            Global.CurSchema.IsDescOrder = cbxDescOrder.Checked;
            // The title and subtitle boxes have no change handlers, so their text reaches the
            // scheme only here.
            Global.CurSchema.Title.Caption = tbxTitle.Text;
            Global.CurSchema.SubTitle.Caption = tbxSubTitle.Text;
            //构造奖项列表
            List<LuckyItem> luckyItems = new List<LuckyItem>();
            foreach (DataGridViewRow dgvr in dgvLuckyItem.Rows)
            {
                // Each row's Tag is the LuckyItem it shows; UpdateDGVR sets it for every row it
                // fills, and this cast relies on that.
                LuckyItem item = dgvr.Tag as LuckyItem;

                //判断集体抽奖数量
                if (item.LuckyCount < item.GroupCount)
                {
                    // Reached when GroupCount exceeds LuckyCount, e.g. 6 against 5; equal values
                    // pass.
                    MessageBox.Show("分组数量不能大于中奖名额");
                    // Values copied above this loop, such as IsDescOrder and the title captions,
                    // stay changed in memory; only LuckyItems and the file keep their earlier
                    // state.
                    return false;
                }

                //判断标题重复


                foreach (var old in luckyItems)
                {
                    // Titles are compared only with rows already added above this one, exactly and
                    // case-sensitively, so the lower of two equal titles is the one that stops the
                    // save.
                    if (item.Title.Caption == old.Title.Caption)
                    {
                        MessageBox.Show("标题不能重复");
                        return false;
                    }
                }
                // An item is added only after it passes both checks against every earlier row, so
                // the list holds at most one item per title.
                luckyItems.Add(item);
            }
            // The existing list object is cleared and refilled rather than replaced, so other code
            // that holds this same list object sees the new contents.
            Global.CurSchema.LuckyItems.Clear();
            Global.CurSchema.LuckyItems.AddRange(luckyItems);

            // The trackbar runs 0–4, matching the five labels used in Reset and
            // tbResultScrollSpeed_Scroll.
            Global.CurSchema.ResultScrollSpeed = tbResultScrollSpeed.Value;
            // The file written is the one last chosen in cbxSchema (SelectSchema stores that name
            // under "LastSchema"), or the one loaded when none was chosen yet.
            //写入到文件中
            return Global.CurSchema.Save();
        }

        /// <summary>
        /// The actual close becomes a Hide in SceneSettingForm_FormClosing; PlayMusic is called
        /// first, after the sound combos may have played previews.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            Global.CurSchema.PlayMusic();
            Close();
        }


        /// <summary>
        /// Runs on every showing (closing only hides), so the form is refilled from the scheme as
        /// it is then, after a restart or scheme switch loaded new prize objects.
        /// </summary>
        private void SceneSettingForm_Load(object sender, EventArgs e)
        {
            // VisibleChanged also fires on Hide, and this check skips the refill in that case.
            if (Visible)
                Reset();
        }

        /// <summary>
        /// Returns before binding when the scheme has no logo image, because
        /// cbxLogo_SelectedIndexChanged writes to Logo.Image.Name without a null check.
        /// </summary>
        private void ReloadLogoImages()
        {
            string logoImageFolder = $"{Application.StartupPath}\\Schema\\Images\\Logo\\";
            if (Global.CurSchema.Logo.Image == null)
            {
                return;
            }
            // Lists the Logo folder, preselects the stored logo name, and attaches
            // cbxLogo_SelectedIndexChanged as the change handler.
            UIHelper.BindFolder4ComboBox(cbxLogo, logoImageFolder, "", cbxLogo_SelectedIndexChanged, Global.CurSchema.Logo.Image.Name);
        }

        private void ReloadBGImages()
        {
            // Built here rather than through BindFolder4ComboBox, and with no entry for "none", so
            // the main background combo offers only files that exist in the folder.
            List<Obremex.CommonLib.Model.Dictionary> list = new List<Obremex.CommonLib.Model.Dictionary>();
            string bgImageFolder = $"{Application.StartupPath}\\Schema\\Images\\Background\\";
            // Made on first use, as the Custom folder is, so there is a folder to list.
            Obremex.CommonLib.IO.Path.createFolder(bgImageFolder);
            DirectoryInfo dir = new DirectoryInfo(bgImageFolder);
            // Every file in the folder is listed, whatever its extension.
            FileInfo[] fileInfoArray = dir.GetFiles();
            foreach (FileInfo file in fileInfoArray)
            {
                string imgName = Obremex.CommonLib.IO.Path.getFullFileName(file.Name);
                list.Add(new Obremex.CommonLib.Model.Dictionary() { Name = imgName, Value = imgName });
            }
            // Detached while the list is bound: setting DataSource selects the first item and
            // raises SelectedIndexChanged, which would overwrite BackgroundImage.Name before the
            // stored name is restored below.
            cbxBackground.SelectedIndexChanged -= new EventHandler(cbxBackground_SelectedIndexChanged);
            cbxBackground.DataSource = list;
            cbxBackground.ValueMember = "Value";
            cbxBackground.DisplayMember = "Name";
            // A stored name that is not among the files leaves the combo with no selection; the
            // handler is still detached, so the scheme keeps that name.
            cbxBackground.SelectedValue = Global.CurSchema.BackgroundImage.Name;
            // Reattached only after the stored name is restored, so that only later user choices
            // write a name back.
            cbxBackground.SelectedIndexChanged += new EventHandler(cbxBackground_SelectedIndexChanged);

            // The result background lists the same Background folder, so both combos offer the
            // same files.
            string bgImageResultFolder = $"{Application.StartupPath}\\Schema\\Images\\Background\\";
            // This folder needs no createFolder call, because the same path was created above.
            UIHelper.BindFolder4ComboBox(cbxBackgroundResult, bgImageResultFolder, "", cbxBackgroundResult_SelectedIndexChanged, Global.CurSchema.BackgroundResult.Name);
        }

        private void ReloadMusic()
        {
            // Each sound combo below lists its own subfolder of Schema\Music and preselects the
            // file name stored in the scheme.
            List<Obremex.CommonLib.Model.Dictionary> list = new List<Obremex.CommonLib.Model.Dictionary>();
            list.Add(new Obremex.CommonLib.Model.Dictionary() { Name = "无", Value = "" });
            string musicFolder = $"{Application.StartupPath}\\Schema\\Music\\";
            Obremex.CommonLib.IO.Path.createFolder(musicFolder);
            DirectoryInfo dir = new DirectoryInfo(musicFolder);
            FileInfo[] files = dir.GetFiles();
            foreach (FileInfo file in files)
            {
                string name = Obremex.CommonLib.IO.Path.getFullFileName(file.Name);
                list.Add(new Obremex.CommonLib.Model.Dictionary() { Name = name, Value = name });
            }

            {
                string folder = $"{Application.StartupPath}\\Schema\\Music\\Background";
                UIHelper.BindFolder4ComboBox(cbxBackgroundMusic, folder, "", cbxBackgroundMusic_SelectedIndexChanged, Global.CurSchema.BackgroundMusic.Name);
            }
            {
                string folder = $"{Application.StartupPath}\\Schema\\Music\\PrizeShow";
                UIHelper.BindFolder4ComboBox(cbxPrizeShowMusic, folder, "", cbxPrizeShowMusic_SelectedIndexChanged, Global.CurSchema.PrizeShowMusic.Name);
            }
            {
                string folder = $"{Application.StartupPath}\\Schema\\Music\\ScrollStart";
                UIHelper.BindFolder4ComboBox(cbxScrollStartMusic, folder, "", cbxScrollStartMusic_SelectedIndexChanged, Global.CurSchema.ScrollStartMusic.Name);
            }
            {
                string folder = $"{Application.StartupPath}\\Schema\\Music\\ScrollStop";
                UIHelper.BindFolder4ComboBox(cbxScrollStopMusic, folder, "", cbxScrollStopMusic_SelectedIndexChanged, Global.CurSchema.ScrollStopMusic.Name);
            }
            {
                string folder = $"{Application.StartupPath}\\Schema\\Music\\Result";
                UIHelper.BindFolder4ComboBox(cbxResultMusic, folder, "", cbxResultMusic_SelectedIndexChanged, Global.CurSchema.ResultMusic.Name);
            }
            {
                string folder = $"{Application.StartupPath}\\Schema\\Music\\Goal";
                UIHelper.BindFolder4ComboBox(cbxGoalMusic, folder, "", cbxGoalMusic_SelectedIndexChanged, Global.CurSchema.GoalMusic.Name);
            }
            {
                string folder = $"{Application.StartupPath}\\Schema\\Music\\BanJiang";
                UIHelper.BindFolder4ComboBox(cbxBanJiangMusic, folder, "", cbxBanJiangMusic_SelectedIndexChanged, Global.CurSchema.BanJiangMusic.Name);
            }
            {
                string folder = $"{Application.StartupPath}\\Schema\\Music\\XuanNian";
                UIHelper.BindFolder4ComboBox(cbxXuanNianMusic, folder, "", cbxXuanNianMusic_SelectedIndexChanged, Global.CurSchema.XuanNianMusic.Name);
            }
        }

        /// <summary>
        /// A choice stores only the file name in the scheme and previews it from the matching
        /// subfolder; that folder name must match the one in ReloadMusic and the import button.
        /// </summary>
        private void cbxBackgroundMusic_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedValue is null while the combo has no selection, for example while its list
            // is being replaced; the scheme is then left as it is.
            if (cbxBackgroundMusic.SelectedValue != null)
            {
                Global.CurSchema.BackgroundMusic.Name = cbxBackgroundMusic.SelectedValue.ToString();
                string file = $"{Application.StartupPath}\\Schema\\Music\\Background\\{Global.CurSchema.BackgroundMusic.Name}";
                // AsynPlay starts the preview without waiting for it to finish. Every combo
                // preview passes false except the scroll-start one.
                Mp3Manager.Instance.AsynPlay(file, false);
            }
        }

        private void cbxPrizeShowMusic_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Same steps as the background music handler, using the PrizeShow subfolder and the
            // PrizeShowMusic field.
            if (cbxPrizeShowMusic.SelectedValue != null)
            {
                Global.CurSchema.PrizeShowMusic.Name = cbxPrizeShowMusic.SelectedValue.ToString();
                string file = $"{Application.StartupPath}\\Schema\\Music\\PrizeShow\\{Global.CurSchema.PrizeShowMusic.Name}";
                Mp3Manager.Instance.AsynPlay(file, false);
            }
        }

        private void cbxScrollStartMusic_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbxScrollStartMusic.SelectedValue != null)
            {
                Global.CurSchema.ScrollStartMusic.Name = cbxScrollStartMusic.SelectedValue.ToString();
                string file = $"{Application.StartupPath}\\Schema\\Music\\ScrollStart\\{Global.CurSchema.ScrollStartMusic.Name}";
                // The scroll-start combo is the only sound combo whose preview passes true to
                // AsynPlay; its import button passes false.
                Mp3Manager.Instance.AsynPlay(file, true);
            }
        }

        private void cbxScrollStopMusic_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbxScrollStopMusic.SelectedValue != null)
            {
                Global.CurSchema.ScrollStopMusic.Name = cbxScrollStopMusic.SelectedValue.ToString();
                string file = $"{Application.StartupPath}\\Schema\\Music\\ScrollStop\\{Global.CurSchema.ScrollStopMusic.Name}";
                Mp3Manager.Instance.AsynPlay(file, false);
            }
        }

        private void cbxResultMusic_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbxResultMusic.SelectedValue != null)
            {
                Global.CurSchema.ResultMusic.Name = cbxResultMusic.SelectedValue.ToString();
                string file = $"{Application.StartupPath}\\Schema\\Music\\Result\\{Global.CurSchema.ResultMusic.Name}";
                Mp3Manager.Instance.AsynPlay(file, false);
            }
        }

        private void cbxGoalMusic_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbxGoalMusic.SelectedValue != null)
            {
                Global.CurSchema.GoalMusic.Name = cbxGoalMusic.SelectedValue.ToString();
                string file = $"{Application.StartupPath}\\Schema\\Music\\Goal\\{Global.CurSchema.GoalMusic.Name}";
                Mp3Manager.Instance.AsynPlay(file, false);
            }
        }

        /// <summary>
        /// The Background music folder is passed to the picker and rebound afterwards; only the
        /// first picked file is selected and previewed, and the preview plays from the path the
        /// user picked.
        /// </summary>
        private void btnImportBGMusic_Click(object sender, EventArgs e)
        {
            string folder = $"{Application.StartupPath}\\Schema\\Music\\Background";
            // An empty result means nothing was picked, and then neither the rebind nor the
            // preview happens.
            List<string> files = UIHelper.OpenFileDialog4Foloder("", "声音文件", "*.mp3;*.wav;*.m4a", true, folder);
            if (files.Count > 0)
            {
                // The file name of the first pick is what the rebound combo preselects from the
                // folder's listing.
                string targetFileName = Obremex.CommonLib.IO.Path.getFullFileName(files[0]);
                UIHelper.BindFolder4ComboBox(cbxBackgroundMusic, folder, "", cbxBackgroundMusic_SelectedIndexChanged, targetFileName);
                Mp3Manager.Instance.AsynPlay(files[0], false);
            }
        }

        /// <summary>
        /// Same import steps as btnImportBGMusic_Click, using the PrizeShow folder and combo.
        /// </summary>
        private void btnImportPrizeShowMusic_Click(object sender, EventArgs e)
        {
            string folder = $"{Application.StartupPath}\\Schema\\Music\\PrizeShow";
            List<string> files = UIHelper.OpenFileDialog4Foloder("", "声音文件", "*.mp3;*.wav;*.m4a", true, folder);
            if (files.Count > 0)
            {
                string targetFileName = Obremex.CommonLib.IO.Path.getFullFileName(files[0]);
                UIHelper.BindFolder4ComboBox(cbxPrizeShowMusic, folder, "", cbxPrizeShowMusic_SelectedIndexChanged, targetFileName);
                Mp3Manager.Instance.AsynPlay(files[0], false);
            }
        }

        private void btnImportSrollMusic_Click(object sender, EventArgs e)
        {
            string folder = $"{Application.StartupPath}\\Schema\\Music\\ScrollStart";
            List<string> files = UIHelper.OpenFileDialog4Foloder("", "声音文件", "*.mp3;*.wav;*.m4a", true, folder);
            if (files.Count > 0)
            {
                string targetFileName = Obremex.CommonLib.IO.Path.getFullFileName(files[0]);
                UIHelper.BindFolder4ComboBox(cbxScrollStartMusic, folder, "", cbxScrollStartMusic_SelectedIndexChanged,targetFileName);
                Mp3Manager.Instance.AsynPlay(files[0], false);
            }
        }

        private void btnImportGoalMusic_Click(object sender, EventArgs e)
        {
            string folder = $"{Application.StartupPath}\\Schema\\Music\\Goal";
            List<string> files = UIHelper.OpenFileDialog4Foloder("", "声音文件", "*.mp3;*.wav;*.m4a", true, folder);
            if (files.Count > 0)
            {
                string targetFileName = Obremex.CommonLib.IO.Path.getFullFileName(files[0]);
                UIHelper.BindFolder4ComboBox(cbxGoalMusic, folder, "", cbxGoalMusic_SelectedIndexChanged,targetFileName);
                Mp3Manager.Instance.AsynPlay(files[0], false);
            }
        }

        private void btnImportResultMusic_Click(object sender, EventArgs e)
        {
            string folder = $"{Application.StartupPath}\\Schema\\Music\\Result";
            List<string> files = UIHelper.OpenFileDialog4Foloder("", "声音文件", "*.mp3;*.wav;*.m4a", true, folder);
            if (files.Count > 0)
            {
                string targetFileName = Obremex.CommonLib.IO.Path.getFullFileName(files[0]);
                UIHelper.BindFolder4ComboBox(cbxResultMusic, folder, "", cbxResultMusic_SelectedIndexChanged,targetFileName);
                Mp3Manager.Instance.AsynPlay(files[0], false);
            }
        }



        /// <summary>
        /// Raised only by a user choice, since ReloadSchemaList detaches this handler while
        /// rebinding.
        /// </summary>
        private void cbxSchema_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedValue is a file name taken from the list that ReloadSchemaList built from
            // the Schema folder.
            SelectSchema(cbxSchema.SelectedValue.ToString());
        }

        private void ReloadSchemaList()
        {
            List<Obremex.CommonLib.Model.Dictionary> list = new List<Obremex.CommonLib.Model.Dictionary>();
            // "LastSchema" holds a file name inside the Schema folder; every file in that folder
            // is listed, whatever its extension.
            string selectedValue = Obremex.CommonLib.App.Global.config.getValue("LastSchema");
            // With no stored choice, the current scheme's Name is used, and it is selected only if
            // it matches one of the listed file names.
            if (string.IsNullOrEmpty(selectedValue))
                selectedValue = Global.CurSchema.Name;
            string schemaFolder = $"{Application.StartupPath}\\Schema\\";
            DirectoryInfo dir = new DirectoryInfo(schemaFolder);
            FileInfo[] fileInfoArray = dir.GetFiles();
            foreach (FileInfo file in fileInfoArray)
            {
                string schemaName = Obremex.CommonLib.IO.Path.getFullFileName(file.Name);
                list.Add(new Obremex.CommonLib.Model.Dictionary() { Name = schemaName, Value = schemaName });
            }
            // Detached during binding; otherwise setting DataSource would select the first file
            // and call SelectSchema, loading that scheme and restarting the main form.
            cbxSchema.SelectedIndexChanged -= new EventHandler(cbxSchema_SelectedIndexChanged);
            cbxSchema.DataSource = list;
            cbxSchema.ValueMember = "Value";
            cbxSchema.DisplayMember = "Name";
            // A value that is not in the list leaves cbxSchema with no selection.
            cbxSchema.SelectedValue = selectedValue;
            cbxSchema.SelectedIndexChanged += new EventHandler(cbxSchema_SelectedIndexChanged);
        }
        private void ReloadButtonStyle()
        {
        }

        private void cbxButtonStyle_SelectedIndexChanged(object sender, EventArgs e)
        {
        }


        /// <summary>
        /// Refills every control from Global.CurSchema and does nothing when there is no current
        /// scheme. Assigning tbxLuckyItemUnit and cbxAutoShowPrize here raises their change
        /// handlers, which write the values back.
        /// </summary>
        private void Reset()
        {
            if (Global.CurSchema == null)
            {
                return;
            }

            // cbxDescOrder has no change handler, so this line only shows the stored value.
            cbxDescOrder.Checked = Global.CurSchema.IsDescOrder;
            tbxTitle.Text = Global.CurSchema.Title.Caption;
            tbxSubTitle.Text = Global.CurSchema.SubTitle.Caption;
            // cbxSubTitleIsScroll has a change handler that calls Save, so when this value differs
            // from the box's current state the scheme file is written during the refill.
            cbxSubTitleIsScroll.Checked = Global.CurSchema.SubTitle.IsScroll;

            string unit = Global.CurSchema.LuckyItemUnit;
            // An empty unit shows as "名", and through tbxLuckyItemUnit_TextChanged that default is
            // also written into the scheme.
            if (string.IsNullOrEmpty(unit))
            {
                unit = "名";
            }
            tbxLuckyItemUnit.Text = unit;

            // ReloadSchemaList detaches its handler while it binds, so refilling the form never
            // triggers a scheme switch.
            ReloadSchemaList();
            ReloadBGImages();
            ReloadLogoImages();
            ReloadCustomImages();
            ReloadMusic();

            // The grid is rebuilt from the scheme's list, dropping grid changes that were never
            // saved.
            dgvLuckyItem.Rows.Clear();
            foreach (LuckyItem item in Global.CurSchema.LuckyItems)
            {
                // Each call appends one row tagged with the scheme's own LuckyItem object, not a
                // copy.
                UpdateDGVR(item);
            }

            string lastSpeedStr = "很慢";
            // Stored speeds outside 0–4 show as "很慢".
            switch (Global.CurSchema.ResultScrollSpeed)
            {
                case 0:
                    lastSpeedStr = "很慢";
                    break;
                case 1:
                    lastSpeedStr = "慢";
                    break;
                case 2:
                    lastSpeedStr = "中";
                    break;
                case 3:
                    lastSpeedStr = "快";
                    break;
                case 4:
                    lastSpeedStr = "很快";
                    break;
                default:
                    lastSpeedStr = "很慢";
                    break;
            }
            lblResultScrollSpeed.Text = lastSpeedStr;
            // A TrackBar throws when Value exceeds Maximum, so larger stored speeds are capped,
            // e.g. 7 becomes 4.
            tbResultScrollSpeed.Value = Global.CurSchema.ResultScrollSpeed > tbResultScrollSpeed.Maximum ? tbResultScrollSpeed.Maximum : Global.CurSchema.ResultScrollSpeed;

            // Kept as "1" or "0" in the application settings rather than the scheme file, so it
            // applies to every scheme.
            cbxAutoShowPrize.Checked = Setting.get_setting_value("IsAutoShowPrize") == "1";

        }

        /// <summary>
        /// Shows the stored shortcut for bizcode in tbx; the box is left as it is when none is
        /// stored.
        /// </summary>
        private void load_short_key(string bizcode, TextBox tbx)
        {
            // The lookup may return null, and that case is handled below.
            Model.ShortKey model = Obremex.LuckyDraw.BLL.ShortKey.query_by_bizcode(bizcode);
            if (model != null)
            {
                tbx.Text = model.toString();
            }
        }

        private void btnTitleFont_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Given to FontForm as its callback so it can drop the cached resource for its usage key.
        /// </summary>
        private void ResetResource(string usage)
        {
            ResourceCache.Manager.Remove(usage);
        }

        private void btnSubTitleFont_Click(object sender, EventArgs e)
        {
            // FontForm is given the subtitle's current font and returns the user's choice in
            // luckyFont.
            FontForm subff = new FontForm(Global.CurSchema.SubTitle.Font);
            // The callback and usage let FontForm remove the cached "SubTitle" resource itself;
            // this handler removes the same key after OK.
            subff.cf = new FontForm.CallbackFunction(ResetResource);
            subff.usage = "SubTitle";
            if (subff.ShowDialog() == DialogResult.OK)
            {
                Global.CurSchema.SubTitle.Font = subff.luckyFont;
                // The cached "SubTitle" resource is removed so it rebuilds with the new font; a
                // color change clears the same key.
                ResourceCache.Manager.Remove("SubTitle");
            }
        }

        private void btnSubTitleColor_Click(object sender, EventArgs e)
        {
            // The dialog opens on the current subtitle color; Cancel leaves both the scheme and
            // the cache unchanged.
            colorDialog1.Color = Global.CurSchema.SubTitle.Font.Color;
            if (colorDialog1.ShowDialog() == DialogResult.OK)
            {
                Global.CurSchema.SubTitle.Font.Color = colorDialog1.Color;
                ResourceCache.Manager.Remove("SubTitle");
            }
        }

        private void cbxLogo_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Relies on Logo.Image existing; ReloadLogoImages binds this combo only when it does.
            Global.CurSchema.Logo.Image.Name = cbxLogo.SelectedValue.ToString();
            // Global.CurSchema.Reset follows every image-name change in this form: here, in
            // reload_background_image and in cbxCustomPicture_SelectedIndexChanged.
            Global.CurSchema.Reset();
        }

        /// <summary>
        /// Either background combo writes both names, so a change in one also reapplies the other's
        /// current selection. BackgroundResult is created first when the scheme has none.
        /// </summary>
        void reload_background_image()
        {
            if (cbxBackground.SelectedValue != null)
            {
                Global.CurSchema.BackgroundImage.Name = cbxBackground.SelectedValue.ToString();

            }
            // Created before the result combo is read, so BackgroundResult exists afterwards even
            // when no result background is selected.
            if (Global.CurSchema.BackgroundResult == null)
            {
                Global.CurSchema.BackgroundResult = new LuckyImage();
            }
            if (cbxBackgroundResult.SelectedValue != null)
            {
                Global.CurSchema.BackgroundResult.Name = cbxBackgroundResult.SelectedValue.ToString();
            }
            Global.CurSchema.Reset();
        }

        private void cbxBackground_SelectedIndexChanged(object sender, EventArgs e)
        {
            reload_background_image();
        }

        private void cbxBackgroundResult_SelectedIndexChanged(object sender, EventArgs e)
        {
            reload_background_image();
        }

        private void tpLuckyItem_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Fills dgvr from item, or appends a new row when dgvr is null. Cell indexes follow the
        /// column order: title, prize name, count, image name, and the edit button at 4, which
        /// dgvLuckyItem_CellContentClick checks. The Tag is set to item for Save2CurrentSchema to
        /// read back.
        /// </summary>
        private void UpdateDGVR(LuckyItem item, DataGridViewRow dgvr = null)
        {
            string file = $"{Application.StartupPath}\\Schema\\Images\\Items\\{item.Image.Name}";
            var mergedByteArray = Obremex.CommonLib.IO.File.readEntireFileContent4Stream(file).ToArray();
            // Remembers whether the row is new, since dgvr is reassigned when none was passed in.
            bool is_add = false;
            // A row that is passed in is updated in place and keeps its position and selection;
            // only a new row is appended at the end.
            if (dgvr == null)
            {
                dgvr = new DataGridViewRow();

                // CreateCells gives the row one cell per grid column, so cell indexes 0–4 below
                // exist.
                dgvr.CreateCells(dgvLuckyItem);
                is_add = true;
            }
            dgvr.Cells[0].Value = item.Title.Caption;
            dgvr.Cells[1].Value = item.PrizeName;
            // The count cell shows LuckyCount; GroupCount, which the save checks, is not shown in
            // the grid.
            dgvr.Cells[2].Value = item.LuckyCount;
            dgvr.Cells[3].Value = item.Image.Name;
            dgvr.Cells[4].Value = "编辑";
            dgvr.Tag = item;
            if (is_add)
            {
                dgvLuckyItem.Rows.Add(dgvr);
            }
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            // The edit form opens with no item assigned, whereas edit() gives it the item of the
            // selected row.
            LuckyItemEditForm lief = new LuckyItemEditForm();
            if (lief.ShowDialog() == DialogResult.OK)
            {
                UpdateDGVR(lief.item);
                // The item goes into both the grid and the scheme list, but Save2CurrentSchema
                // rebuilds the list from the grid, so the grid decides what is saved.
                Global.CurSchema.LuckyItems.Add(lief.item);
            }
        }

        private void btnModify_Click(object sender, EventArgs e)
        {
            edit();
        }

        /// <summary>
        /// Index of the first selected row in grid order, or 0 when the grid is empty or nothing is
        /// selected; callers check SelectedRows first, so 0 then means the top row.
        /// </summary>
        private int GetSelectedRowIndex(DataGridView dgv)
        {
            if (dgv.Rows.Count == 0)
            {
                return 0;
            }
            // Rows are scanned in index order, so when several rows are selected the lowest index
            // is returned.
            foreach (DataGridViewRow dgvr in dgv.Rows)
            {
                if (dgvr.Selected)
                {
                    return dgvr.Index;
                }
            }
            return 0;
        }

        private void btnMoveUp_Click(object sender, EventArgs e)
        {
        }

        private void btnMoveDown_Click(object sender, EventArgs e)
        {
        }

        private void dgvLuckyItem_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            // Header area less 4 px, so the 1-based row number is right-aligned with a small
            // margin; with RowHeadersWidth 30 the text area is 26 px wide.
            Rectangle rect = new Rectangle(e.RowBounds.Location.X, e.RowBounds.Location.Y, dgvLuckyItem.RowHeadersWidth - 4, e.RowBounds.Height);
            // Drawn after each row paints, over the header cell. The number is computed from
            // RowIndex, so numbering follows moves and deletes.
            TextRenderer.DrawText(e.Graphics, (e.RowIndex + 1).ToString(), dgvLuckyItem.RowHeadersDefaultCellStyle.Font,
            rect, dgvLuckyItem.RowHeadersDefaultCellStyle.ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.Right);
        }

        private void btnLuckyItemFont_Click(object sender, EventArgs e)
        {
            // The dialog is seeded with ScrollArea.Font, and a confirmed choice is stored as
            // LuckyItemFont.
            FontForm ff = new FontForm(Global.CurSchema.ScrollArea.Font);
            if (ff.ShowDialog() == DialogResult.OK)
            {
                Global.CurSchema.LuckyItemFont = ff.luckyFont;
            }
        }

        private void btnLuckyItemColor_Click(object sender, EventArgs e)
        {
        }

        private void btnLuckyItemRateFont_Click(object sender, EventArgs e)
        {
            // A Font is built from the stored family, size and style only to seed the dialog; just
            // those three values are copied back.
            fontDialog2.Font = new Font(Global.CurSchema.LuckyItemFont.Family, Global.CurSchema.LuckyItemFont.Size, Global.CurSchema.LuckyItemFont.Style);
            if (fontDialog2.ShowDialog() == DialogResult.OK)
            {
                // Only the family name, size and style are copied back from the dialog's Font.
                Global.CurSchema.LuckyItemFont.Family = fontDialog2.Font.FontFamily.Name;
                Global.CurSchema.LuckyItemFont.Size = fontDialog2.Font.Size;
                Global.CurSchema.LuckyItemFont.Style = fontDialog2.Font.Style;
            }
            // Disposed whether or not the dialog was accepted; the scheme keeps only the copied
            // values.
            fontDialog2.Font.Dispose();
        }

        private void btnLuckyItemRateColor_Click(object sender, EventArgs e)
        {
        }

        private void btnLuckNameFont_Click(object sender, EventArgs e)
        {
            // Same seed, copy and dispose steps as btnLuckyItemRateFont_Click, applied to
            // ScrollArea.Font.
            fontDialog2.Font = new Font(Global.CurSchema.ScrollArea.Font.Family, Global.CurSchema.ScrollArea.Font.Size, Global.CurSchema.ScrollArea.Font.Style);
            if (fontDialog2.ShowDialog() == DialogResult.OK)
            {
                Global.CurSchema.ScrollArea.Font.Family = fontDialog2.Font.FontFamily.Name;
                Global.CurSchema.ScrollArea.Font.Size = fontDialog2.Font.Size;
                Global.CurSchema.ScrollArea.Font.Style = fontDialog2.Font.Style;
                // "ScrollName" is the cache key for this font; removing it makes the resource
                // rebuild with the new values.
                ResourceCache.Manager.Remove("ScrollName");
            }
            fontDialog2.Font.Dispose();
        }

        private void btnLuckNameColor_Click(object sender, EventArgs e)
        {
        }

        private void btnResultTitleFont_Click(object sender, EventArgs e)
        {
            // Same seed, copy and dispose steps for ResultTitleFont; no cache key is removed in
            // this handler.
            fontDialog2.Font = new Font(Global.CurSchema.ResultTitleFont.Family, Global.CurSchema.ResultTitleFont.Size, Global.CurSchema.ResultTitleFont.Style);
            if (fontDialog2.ShowDialog() == DialogResult.OK)
            {
                Global.CurSchema.ResultTitleFont.Family = fontDialog2.Font.FontFamily.Name;
                Global.CurSchema.ResultTitleFont.Size = fontDialog2.Font.Size;
                Global.CurSchema.ResultTitleFont.Style = fontDialog2.Font.Style;
            }
            fontDialog2.Font.Dispose();
        }

        private void btnResultTitleColor_Click(object sender, EventArgs e)
        {
        }

        private void btnResultNameFont_Click(object sender, EventArgs e)
        {
            // Same seed, copy and dispose steps for ResultNameFont; no cache key is removed in
            // this handler either.
            fontDialog2.Font = new Font(Global.CurSchema.ResultNameFont.Family, Global.CurSchema.ResultNameFont.Size, Global.CurSchema.ResultNameFont.Style);
            if (fontDialog2.ShowDialog() == DialogResult.OK)
            {
                Global.CurSchema.ResultNameFont.Family = fontDialog2.Font.FontFamily.Name;
                Global.CurSchema.ResultNameFont.Size = fontDialog2.Font.Size;
                Global.CurSchema.ResultNameFont.Style = fontDialog2.Font.Style;
            }
            fontDialog2.Font.Dispose();
        }

        private void btnResultNameColor_Click(object sender, EventArgs e)
        {
        }

        private void groupBox1_Enter(object sender, EventArgs e)
        {

        }

        private void btnImport_Click(object sender, EventArgs e)
        {

        }

        private void btnExport_Click(object sender, EventArgs e)
        {

        }

        private void tbxImageWidth_TextChanged(object sender, EventArgs e)
        {
        }

        private void tbxImageHeight_TextChanged(object sender, EventArgs e)
        {
        }

        private void rbNone_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void rbWidth_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void rbHeight_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void dgvLuckyItem_CellContentDoubleClick(object sender, DataGridViewCellEventArgs e)
        {

        }
        /// <summary>
        /// Edits the first selected row and does nothing without a selection. On OK that same row
        /// is refreshed and its Tag set to lief.item.
        /// </summary>
        void edit()
        {
            if (dgvLuckyItem.SelectedRows.Count <= 0)
            {
                return;
            }
            // The Tag object itself is given to the edit form, not a copy.
            LuckyItem luckyItem = dgvLuckyItem.SelectedRows[0].Tag as LuckyItem;
            LuckyItemEditForm lief = new LuckyItemEditForm();
            lief.item = luckyItem;
            if (lief.ShowDialog() == DialogResult.OK)
            {
                // The row is refreshed in place, so its grid position and therefore its saved
                // order stay the same.
                UpdateDGVR(lief.item, dgvLuckyItem.SelectedRows[0]);
            }
        }
        private void dgvLuckyItem_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // A double click anywhere on the grid, headers included, edits the first selected row.
            edit();
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {

        }

        private void tbResultScrollSpeed_Scroll(object sender, EventArgs e)
        {
            string speedStr = "很慢";
            // Value stays between 0 and 4 because Minimum is left at its default of 0 and Maximum
            // is 4, so the default branch is only a fallback.
            switch (tbResultScrollSpeed.Value)
            {
                case 0:
                    speedStr = "很慢";
                    break;
                case 1:
                    speedStr = "慢";
                    break;
                case 2:
                    speedStr = "中";
                    break;
                case 3:
                    speedStr = "快";
                    break;
                case 4:
                    speedStr = "很快";
                    break;
                default:
                    speedStr = "很慢";
                    break;
            }
            // Only the label changes while dragging; the value reaches ResultScrollSpeed when
            // Save2CurrentSchema runs.
            lblResultScrollSpeed.Text = speedStr;
        }

        /// <summary>
        /// Copies picked images into Schema\Images\{folder} and makes a copied file the scheme's
        /// image for the given type. type must be "BackgroundImage", "BackgroundResult", "Logo" or
        /// "Custom"; any other value copies files without changing the scheme or any combo.
        /// </summary>
        void ImportImage(string folder, string type)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Filter = "图片文件|*.jpg;*.jpeg;*.gif;*.bmp;*.png";
            dialog.Multiselect = true;
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                // Each picked file is handled on its own, and a skipped or unreadable file does
                // not stop the rest.
                string[] fileNames = dialog.FileNames;

                string imageFolder = $"{Application.StartupPath}\\Schema\\Images\\{folder}";
                // The target folder is created on the first import into it.
                Obremex.CommonLib.IO.Path.createFolder(imageFolder);

                //取出所有图片，并调整尺寸
                foreach (string openFileName in fileNames)
                {
                    // A typed file name can get past the dialog filter, so extensions are checked
                    // again, ignoring case; other files are skipped silently.
                    string lowerName = openFileName.ToLower();
                    if (!(lowerName.EndsWith(".jpg") || lowerName.EndsWith(".jpeg") || lowerName.EndsWith(".png") || lowerName.EndsWith(".gif") || lowerName.EndsWith(".bmp"))
                        )
                    {
                        continue;
                    }
                    //图片文件名及格式
                    string ext = Obremex.CommonLib.IO.Path.getExtName(openFileName);
                    // A 10-digit month-to-second stamp is added to the base name so a re-import
                    // does not replace an earlier file. Two files with the same base name in the
                    // same second share a target, and the later copy overwrites the earlier.
                    string filename = Obremex.CommonLib.IO.Path.getFileName(openFileName) + "_" + DateTime.Now.ToString("MMddHHmmss") + ext;
                    //拷贝和缩放后文件的路径
                    string oriPath = openFileName;
                    // For a pick at 14:05:09 on 3 May, the stamp part is 0503140509. The target is
                    // then the picked base name, "_0503140509" and the extension, inside
                    // imageFolder; File.Copy below replaces a file already at that path.
                    string targetPath = $"{imageFolder}\\{filename}";
                    Size size = ImageHelper.getImageSize(oriPath);
                    //如果宽度大于4096则需要压缩
                    if (size.Width > 4096 || size.Height > 2048)
                    {
                        // Images wider than 4096 or taller than 2048 go through ImageHelper.Zoom
                        // with 4096 and 0 instead of being copied; 5000×1000 and 3000×2500 take
                        // this path, 4096×2048 does not.
                        ImageHelper.Zoom(oriPath, targetPath, 4096, 0);
                    }
                    else if (size.Width > 0)
                    {
                        // Only this copy branch sets the scheme's image, so a scaled import
                        // appears in the combo without being selected. With several files the last
                        // one copied is the one kept.
                        System.IO.File.Copy(oriPath, targetPath, true);
                        //更新当前方案的图片
                        switch (type)
                        {
                            case "BackgroundImage":
                                // After the loop, ReloadBGImages preselects BackgroundImage.Name,
                                // so the name set here becomes the combo's selection.
                                Global.CurSchema.BackgroundImage.Name = filename;
                                break;
                            case "BackgroundResult":
                                Global.CurSchema.BackgroundResult.Name = filename;
                                break;
                            case "Logo":
                                // A scheme may have no logo or custom image yet; the import
                                // makes it, as choosing one in the combo does.
                                if (Global.CurSchema.Logo.Image == null)
                                    Global.CurSchema.Logo.Image = new LuckyImage();
                                Global.CurSchema.Logo.Image.Name = filename;
                                break;
                            case "Custom":
                                if (Global.CurSchema.CustomImage == null)
                                    Global.CurSchema.CustomImage = new LuckyCustomImage();
                                if (Global.CurSchema.CustomImage.Image == null)
                                    Global.CurSchema.CustomImage.Image = new LuckyImage();
                                Global.CurSchema.CustomImage.Image.Name = filename;
                                break;
                        }

                    }

                    // A width of 0 is taken as an unreadable image: it is neither copied nor used,
                    // since the screen could not draw it, and the loop moves on to the next file.
                    if (size.Width == 0)
                    {
                        // The message is shown once for each unreadable file.
                        MessageBox.Show("图片无法读取，选择其他文件");
                    }
                }
                // Both background types share the Background folder, so both background combos are
                // rebound.
                if (type == "BackgroundImage" || type == "BackgroundResult")
                {
                    ReloadBGImages();
                }
                else if (type == "Logo")
                {
                    // ReloadLogoImages binds only when Logo.Image exists, and the Logo branch
                    // above creates it for a copied import.
                    ReloadLogoImages();
                }
                else if (type == "Custom")
                {
                    ReloadCustomImages();
                }
            }
        }

        private void btnImportBGImage_Click(object sender, EventArgs e)
        {
            // The first argument is the subfolder and the second the scheme field to set; the
            // result-background button uses the same folder with the type "BackgroundResult".
            ImportImage("Background", "BackgroundImage");
        }

        private void dgvLuckyItem_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Column 4 is the "编辑" button column.
            if (e.ColumnIndex == 4)
            {
                edit();
            }
        }

        private void SceneSettingForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only a user close is cancelled and turned into Hide, keeping this instance and its
            // controls for reuse; closes for other reasons, such as application exit, go ahead.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                // The main form is activated before this form hides, so focus returns to it.
                Global.Instance.mainForm.Activate();
                Hide();
                e.Cancel = true;
            }
        }

        private void cbxIsShowSystemTime_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void btnSetPassword_Click(object sender, EventArgs e)
        {
        }

        private void label29_Click(object sender, EventArgs e)
        {

        }

        private void btnResultScrollFont_Click(object sender, EventArgs e)
        {
            fontDialog2.Font = new Font(Global.CurSchema.ResultScrollFont.Family, Global.CurSchema.ResultScrollFont.Size, Global.CurSchema.ResultScrollFont.Style);
            if (fontDialog2.ShowDialog() == DialogResult.OK)
            {
                Global.CurSchema.ResultScrollFont.Family = fontDialog2.Font.FontFamily.Name;
                Global.CurSchema.ResultScrollFont.Size = fontDialog2.Font.Size;
                Global.CurSchema.ResultScrollFont.Style = fontDialog2.Font.Style;
                // The cached resource is dropped only on OK, but ResetScrollInMain runs after
                // either outcome.
                ResourceCache.Manager.Remove("ResultScrollInMain");
            }
            fontDialog2.Font.Dispose();
            Global.CurSchema.ResetScrollInMain();
        }

        private void btnResultScrollColor_Click(object sender, EventArgs e)
        {
        }

        private void groupBox3_Enter(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Refused while a current prize is set and results exist, so a running draw is not
        /// replaced. The order matters: the file name is stored under "LastSchema" so later saves
        /// write to it, the resource cache is cleared so nothing built for the old scheme is
        /// reused, the manager reloads and the main form restarts, then Reset refills this form
        /// from the prizes the restart loaded.
        /// </summary>
        void SelectSchema(string SchemaName)
        {
            if (Global.CurSchema != null && Global.CurSchema.CurrentLuckyItem != null && Global.schemaManager.Results.Count>0)
            {
                MessageBox.Show("抽奖结果已生成，不能导入。请执行完所有抽奖或重新开始抽奖。");
                return;
            }
            string folder = $"{Application.StartupPath}\\Schema\\";
            // SchemaName is a file name in the Schema folder, so the full path is that folder plus
            // the name.
            string xmlFilePath = $"{folder}{SchemaName}";
            Global.schemaManager.CurrentSchema = Schema.Schema.LoadFromXml(xmlFilePath);
            Obremex.CommonLib.App.Global.config.setValue("LastSchema", SchemaName, true);
            // The whole cache is cleared, whereas the font handlers remove single keys.
            ResourceCache.Manager.Clear();
            Global.schemaManager.ReLoad(SchemaName);
            ParentForm.Restart(false);
            Reset();
        }
    private void btnActivitySelect_Click(object sender, EventArgs e)
        {
            
        }

        private void btnNewActivity_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Unlike most fields, this one goes to the scheme file at once through Save().
        /// </summary>
        private void cbxSubTitleIsScroll_CheckedChanged(object sender, EventArgs e)
        {
            Global.CurSchema.SubTitle.IsScroll = cbxSubTitleIsScroll.Checked;
            // Save writes the whole scheme, including sound and image choices already stored by
            // other handlers. Grid reordering and batch copies are not included, since those reach
            // LuckyItems only through Save2CurrentSchema.
            Global.CurSchema.Save();
        }

        /// <summary>
        /// Save2CurrentSchema runs first so the form's values reach the scheme and the current
        /// scheme file; a save it refuses exports nothing.
        /// </summary>
        private void btnSchemaExport_Click(object sender, EventArgs e)
        {
            saveFileDialog1.InitialDirectory = $"{Application.StartupPath}\\Schema\\";
            saveFileDialog1.Filter = "Xml Files;|*.xml;";
            saveFileDialog1.DefaultExt = "xml";
            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                if (!Save2CurrentSchema())
                    return;
                string xmlFilePath = saveFileDialog1.FileName;
                // This writes a second file; the current scheme file was already written by
                // Save2CurrentSchema above.
                if (Global.CurSchema.SaveToXml(xmlFilePath))
                {
                    MessageBox.Show("导出成功");
                    // Relisting shows the exported file when it was saved into the Schema folder,
                    // since every file there is listed.
                    ReloadSchemaList();
                }
            }
        }

        private void btnTitlePosition_Click(object sender, EventArgs e)
        {
        }

        private void btnSubTitlePosition_Click(object sender, EventArgs e)
        {
            // The dialog result is not checked, and LayoutForm receives the subtitle's Layout
            // object itself.
            LayoutForm lf = new LayoutForm(Global.CurSchema.SubTitle.Layout);
            lf.ShowDialog();
        }

        private void btnToDefault_Click(object sender, EventArgs e)
        {
            MessageBox.Show("确认要恢复到系统的默认布局吗？", "", MessageBoxButtons.YesNo);            
        }

        private void btnButtonLayout_Click(object sender, EventArgs e)
        {
            // Same as the subtitle layout button, for the button layout.
            LayoutForm lf = new LayoutForm(Global.CurSchema.Button.Layout);
            lf.ShowDialog();
        }

        private void btnLuckyItemTitleLayout_Click(object sender, EventArgs e)
        {
            LayoutForm lf = new LayoutForm(Global.CurSchema.LuckyItemTitle.Layout);
            lf.ShowDialog();
        }

        private void label21_Click(object sender, EventArgs e)
        {

        }

        private void btnLuckyItemImageLayout_Click(object sender, EventArgs e)
        {
        }

        private void btnSubTitleEffect_Click(object sender, EventArgs e)
        {
            SubTitleEffectForm form = new SubTitleEffectForm();
            form.ShowDialog();
        }

        private void btnLuckyItemEffect_Click(object sender, EventArgs e)
        {
        }

        private void dgvLuckyItem_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Only the right button opens the menu, at the cursor's screen position; the menu acts
            // on whatever rows are already selected.
            if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                cmsLuckyItem.Show(System.Windows.Forms.Control.MousePosition);
            }
        }

        /// <summary>
        /// Confirmation is asked before the selection is checked. Items leave the scheme list by
        /// reference, so only the exact objects held in the removed rows' Tags go.
        /// </summary>
        private void tsmiDeleteLuckyItem_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("确认要删除选择的奖项吗？", "", MessageBoxButtons.YesNo) == DialogResult.No)
            {
                return;
            }
            if (dgvLuckyItem.SelectedRows.Count <= 0)
            {
                MessageBox.Show("请至少选择一个奖项");
                return;
            }
            foreach (DataGridViewRow dgvr in dgvLuckyItem.SelectedRows)
            {
                dgvr.Selected = false;
                dgvLuckyItem.Rows.Remove(dgvr);
                dgvLuckyItem.ClearSelection();
                // Tag is read after the row has left the grid; the row object still holds it.
                LuckyItem item = dgvr.Tag as LuckyItem;
                if (item != null)
                {
                    Global.CurSchema.LuckyItems.Remove(item);
                }
            }

        }

        /// <summary>
        /// Moves only the grid row; the row object and its Tag move together. The scheme's own
        /// order changes only when Save2CurrentSchema rebuilds the list. The top row cannot move
        /// up.
        /// </summary>
        private void tsmiMoveUp_Click(object sender, EventArgs e)
        {
            if (dgvLuckyItem.SelectedRows.Count <= 0)
            {
                MessageBox.Show("请先选择一条记录");
                return;
            }
            var rowIndex = GetSelectedRowIndex(dgvLuckyItem);
            // Row indexes count from 0, so 0 is the top row.
            if (rowIndex == 0)
            {
                MessageBox.Show("已至最上，无法再向上调整");
                return;
            }
            DataGridViewRow currentRow = dgvLuckyItem.SelectedRows[0];
            if (currentRow != null)
            {
                currentRow.Selected = false;
                DataGridViewRow newRow = currentRow;
                dgvLuckyItem.Rows.Remove(currentRow);
                // For the row at index 3: removing it shifts the later rows up, and inserting at 2
                // puts it above the row that was at 2, which moves to 3.
                dgvLuckyItem.Rows.Insert(rowIndex - 1, newRow);
                dgvLuckyItem.ClearSelection();
                // Reselected at its new index so repeated clicks keep moving the same item.
                dgvLuckyItem.Rows[rowIndex - 1].Selected = true;
            }
        }

        /// <summary>
        /// Mirror of tsmiMoveUp_Click; the bottom row cannot move down.
        /// </summary>
        private void tsmiMoveDown_Click(object sender, EventArgs e)
        {
            if (dgvLuckyItem.SelectedRows.Count <= 0)
            {
                MessageBox.Show("请先选择一条记录");
                return;
            }
            var rowIndex = GetSelectedRowIndex(dgvLuckyItem);
            // With a single row, index 0 is also Count - 1, so the move is refused.
            if (rowIndex == dgvLuckyItem.Rows.Count - 1)
            {
                MessageBox.Show("已至最下，无法再向下调整");
                return;
            }
            DataGridViewRow currentRow = dgvLuckyItem.SelectedRows[0];
            if (currentRow != null)
            {
                currentRow.Selected = false;
                DataGridViewRow newRow = currentRow;
                dgvLuckyItem.Rows.Remove(currentRow);
                // For index 2 of five rows: removal moves rows 3–4 up to 2–3, and inserting at 3
                // places the row just below the neighbour that was under it.
                dgvLuckyItem.Rows.Insert(rowIndex + 1, newRow);
                dgvLuckyItem.ClearSelection();
                dgvLuckyItem.Rows[rowIndex + 1].Selected = true;
            }
        }

        private void tsmiModifyLuckyItem_Click(object sender, EventArgs e)
        {
            edit();
        }

        private void tbxLuckyItemUnit_TextChanged(object sender, EventArgs e)
        {
            // Written on every keystroke, and also when Reset fills the box.
            Global.CurSchema.LuckyItemUnit = tbxLuckyItemUnit.Text;
        }

        private void txtShortKeyBeginLucky_MouseDoubleClick(object sender, MouseEventArgs e)
        {
        }

        private void txtShortKeyBeginLucky_TextChanged(object sender, EventArgs e)
        {

        }

        private void txtShortKeyStartScroll_MouseClick(object sender, MouseEventArgs e)
        {
        }

        private void txtShortKeyEndScroll_MouseClick(object sender, MouseEventArgs e)
        {
        }

        private void txtShortKeyBeginScrollResult_MouseClick(object sender, MouseEventArgs e)
        {
        }

        private void txtShortKeyEndScrollResult_MouseClick(object sender, MouseEventArgs e)
        {
        }

        private void txtShortKeyCallController_MouseClick(object sender, MouseEventArgs e)
        {
        }

        private void txtShortKeyRestart_MouseClick(object sender, MouseEventArgs e)
        {
        }

        private void txtShortKeyMuteSwitch_MouseClick(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// Builds the display text for a pressed combination, records the bizcode, modifiers and
        /// key in modelShortKey, and writes the text into the focused box.
        /// </summary>
        string convert2Key(string bizcode, KeyEventArgs e)
        {
            modelShortKey.BizCode = bizcode;
            StringBuilder sb = new StringBuilder();
            sb.Length = 0;
            sb.Append("");
            //ctrl
            modelShortKey.Control = modelShortKey.Alt = modelShortKey.Shift = false;
            if (e.Modifiers != System.Windows.Forms.Keys.None)
            {
                if (e.Control)
                {
                    modelShortKey.Control = true;
                    sb.Append("Ctrl + ");
                }
                if (e.Alt)
                {
                    modelShortKey.Alt = true;
                    sb.Append("Alt + ");
                }
                if (e.Shift)
                {
                    modelShortKey.Shift = true;
                    sb.Append("Shift + ");
                }
            }
            //vkey
            modelShortKey.KeyCode = e.KeyCode;

            //d: 48-57 方向图标：37-40
            // F1-12: 112-123
            //数字0-9 字母A-Z 功能键位F1-12
            if ((e.KeyValue >= 33 && e.KeyValue <= 40) || (e.KeyValue >= 65 && e.KeyValue <= 90) || (e.KeyValue >= 112 && e.KeyValue <= 123))
            {
                // Page Up/Down, End, Home and arrow keys (33–40), letters (65–90) and F1–F12
                // (112–123) show their Keys name, e.g. "Ctrl + A".
                sb.Append(e.KeyCode);
            }
            else if (e.KeyValue >= 48 && e.KeyValue <= 57)
            {
                // Digit keys are named D0–D9, so the leading "D" is dropped: Ctrl with 5 shows
                // "Ctrl + 5".
                sb.Append(e.KeyCode.ToString().Substring(1));
            }
            else if (e.KeyCode != Keys.ControlKey && e.KeyCode != Keys.Menu && e.KeyCode != Keys.ShiftKey)
            {
                // Everything else shows the raw enum name. A lone Ctrl, Alt or Shift adds nothing,
                // so its text ends in "+" and is not stored.
                sb.Append(e.KeyCode.ToString());
            }
            // The text goes to whichever control has focus, which during these handlers is the
            // shortcut box raising the key event.
            this.ActiveControl.Text = "";
            this.ActiveControl.Text = sb.ToString();
            // The text is also returned, but the KeyDown handlers ignore it.
            return sb.ToString();
        }
        /// <summary>
        /// Text ending in "+" counts as a combination with no main key: the box is cleared and
        /// nothing is stored. Otherwise the model filled by the last KeyDown is saved.
        /// </summary>
        void save_short_key()
        {
            // TrimEnd removes the space after each "+", so "Ctrl + " becomes "Ctrl +" and the
            // last-character test below matches.
            string active_text = this.ActiveControl.Text.TrimEnd();
            // An empty box skips this check, and the model is still saved.
            if (active_text.Length >= 1)
            {
                if (active_text.Substring(active_text.Length - 1) == "+")
                {
                    this.ActiveControl.Text = "";
                    return;
                }
            }
            // update receives the shared model exactly as the most recent KeyDown left it, BizCode
            // included.
            BLL.ShortKey.update(modelShortKey);
        }

        /// <summary>
        /// Each box pairs a bizcode on KeyDown with a save on KeyUp; the bizcode strings are the
        /// lookup keys used by BLL.ShortKey, so renaming one detaches its stored shortcut.
        /// </summary>
        private void txtShortKeyStartScroll_KeyDown(object sender, KeyEventArgs e)
        {
            convert2Key("SwitchScroll", e);
        }

        private void txtShortKeyStartScroll_KeyUp(object sender, KeyEventArgs e)
        {
            save_short_key();
        }

        private void txtShortKeyEndScroll_KeyDown(object sender, KeyEventArgs e)
        {
            convert2Key("EndScroll", e);
        }

        private void txtShortKeyEndScroll_KeyUp(object sender, KeyEventArgs e)
        {
            save_short_key();
        }

        private void txtShortKeyBeginScrollResult_KeyDown(object sender, KeyEventArgs e)
        {
            convert2Key("SwitchAllResult", e);
        }

        private void txtShortKeyBeginScrollResult_KeyUp(object sender, KeyEventArgs e)
        {
            save_short_key();
        }

        private void txtShortKeyEndScrollResult_KeyDown(object sender, KeyEventArgs e)
        {
            convert2Key("SwitchFixResult", e);
        }

        private void txtShortKeyEndScrollResult_KeyUp(object sender, KeyEventArgs e)
        {
            save_short_key();
        }

        private void txtShortKeyCallController_KeyDown(object sender, KeyEventArgs e)
        {
            convert2Key("SwitchController", e);
        }

        private void txtShortKeyCallController_KeyUp(object sender, KeyEventArgs e)
        {
            save_short_key();
        }

        private void txtShortKeyRestart_KeyDown(object sender, KeyEventArgs e)
        {
            convert2Key("Restart", e);
        }

        private void txtShortKeyRestart_KeyUp(object sender, KeyEventArgs e)
        {
            save_short_key();
        }

        private void txtShortKeyMuteSwitch_KeyDown(object sender, KeyEventArgs e)
        {
            convert2Key("SwitchMusicPlay", e);
        }

        private void txtShortKeyMuteSwitch_KeyUp(object sender, KeyEventArgs e)
        {
            save_short_key();
        }

        private void txtShortKeyStartScroll2_KeyDown(object sender, KeyEventArgs e)
        {
            convert2Key("SwitchScroll2", e);
        }

        private void txtShortKeyStartScroll2_KeyUp(object sender, KeyEventArgs e)
        {
            save_short_key();
        }

        private void btnImportSrollStopMusic_Click(object sender, EventArgs e)
        {
            string folder = $"{Application.StartupPath}\\Schema\\Music\\ScrollStop";
            List<string> files = UIHelper.OpenFileDialog4Foloder("", "声音文件", "*.mp3;*.wav;*.m4a", true, folder);
            if (files.Count > 0)
            {
                string targetFileName = Obremex.CommonLib.IO.Path.getFullFileName(files[0]);
                UIHelper.BindFolder4ComboBox(cbxScrollStopMusic, folder, "", cbxScrollStopMusic_SelectedIndexChanged, targetFileName);
                Mp3Manager.Instance.AsynPlay(files[0], false);
            }
        }

        private void btnImportLogoImage_Click(object sender, EventArgs e)
        {
            ImportImage("Logo", "Logo");
        }

        private void SceneSettingForm2_KeyDown(object sender, KeyEventArgs e)
        {
            KeyEvent(e);
        }

        /// <summary>
        /// The form has KeyPreview set, so keys pressed anywhere in it arrive here and go to the
        /// main form's handler, keeping its shortcuts active while settings are open.
        /// </summary>
        public void KeyEvent(KeyEventArgs e)
        {
            ParentForm.KeyEvent(e);
        }

        private void btnImportBanJiangMusic_Click(object sender, EventArgs e)
        {
            string folder = $"{Application.StartupPath}\\Schema\\Music\\BanJiang";
            List<string> files = UIHelper.OpenFileDialog4Foloder("", "声音文件", "*.mp3;*.wav;*.m4a", true, folder);
            if (files.Count > 0)
            {
                string targetFileName = Obremex.CommonLib.IO.Path.getFullFileName(files[0]);
                UIHelper.BindFolder4ComboBox(cbxBanJiangMusic, folder, "", cbxBanJiangMusic_SelectedIndexChanged, targetFileName);
                Mp3Manager.Instance.AsynPlay(files[0], false);
            }
        }
        private void cbxBanJiangMusic_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbxBanJiangMusic.SelectedValue != null)
            {
                // Same steps as the other sound handlers, using the BanJiang subfolder and the
                // BanJiangMusic field.
                Global.CurSchema.BanJiangMusic.Name = cbxBanJiangMusic.SelectedValue.ToString();
                string file = $"{Application.StartupPath}\\Schema\\Music\\BanJiang\\{Global.CurSchema.BanJiangMusic.Name}";
                Mp3Manager.Instance.AsynPlay(file, false);
            }
        }



        private void btnImportXuanNianMusic_Click(object sender, EventArgs e)
        {
            string folder = $"{Application.StartupPath}\\Schema\\Music\\XuanNian";
            List<string> files = UIHelper.OpenFileDialog4Foloder("", "声音文件", "*.mp3;*.wav;*.m4a", true, folder);
            if (files.Count > 0)
            {
                string targetFileName = Obremex.CommonLib.IO.Path.getFullFileName(files[0]);
                UIHelper.BindFolder4ComboBox(cbxXuanNianMusic, folder, "", cbxXuanNianMusic_SelectedIndexChanged, targetFileName);
                Mp3Manager.Instance.AsynPlay(files[0], false);
            }
        }
        private void cbxXuanNianMusic_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbxXuanNianMusic.SelectedValue != null)
            {
                // Same steps as the other sound handlers, using the XuanNian subfolder and the
                // XuanNianMusic field.
                Global.CurSchema.XuanNianMusic.Name = cbxXuanNianMusic.SelectedValue.ToString();
                string file = $"{Application.StartupPath}\\Schema\\Music\\XuanNian\\{Global.CurSchema.XuanNianMusic.Name}";
                Mp3Manager.Instance.AsynPlay(file, false);
            }
        }
        /// <summary>
        /// The Custom folder is created on first use so there is a folder to list; an empty name is
        /// passed when the scheme has no custom image.
        /// </summary>
        void ReloadCustomImages()
        {
            string customImgFolder = $"{Application.StartupPath}\\Schema\\Images\\Custom\\";
            string selectedImage = "";
            // Both levels are checked because a scheme may lack CustomImage or its Image.
            if (Global.CurSchema.CustomImage != null  && Global.CurSchema.CustomImage.Image!=null)
            {
                selectedImage = Global.CurSchema.CustomImage.Image.Name;
            }
            if (!Directory.Exists(customImgFolder))
            {
                Obremex.CommonLib.IO.Path.createFolder(customImgFolder);
            }
            UIHelper.BindFolder4ComboBox(cbxCustomPicture, customImgFolder, "", cbxCustomPicture_SelectedIndexChanged, selectedImage);
        }
        /// <summary>
        /// CustomImage and its Image are created on demand, since a scheme may have neither.
        /// </summary>
        private void cbxCustomPicture_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (Global.CurSchema.CustomImage == null)
            {
                Global.CurSchema.CustomImage = new LuckyCustomImage();
            }
            // CustomImage is created even when nothing is selected; its Image is created only when
            // there is a value to store.
            if (cbxCustomPicture.SelectedValue != null)
            {
                if (Global.CurSchema.CustomImage.Image == null)
                {
                    Global.CurSchema.CustomImage.Image = new LuckyImage();
                }
                Global.CurSchema.CustomImage.Image.Name = cbxCustomPicture.SelectedValue.ToString();
                Global.CurSchema.Reset();
            }
        }

        private void btnImportCustomImage_Click(object sender, EventArgs e)
        {
            ImportImage("Custom", "Custom");
        }

        /// <summary>
        /// Needs exactly one selected row. Each copy is a Clone of the source with its title built
        /// from bcf.format: "{序号}" becomes the 1-based copy number and "{原标题}" the source title,
        /// e.g. "{原标题}-{序号}" on "一等奖" with count 3 gives "一等奖-1", "一等奖-2", "一等奖-3". Copies go only
        /// to the grid; a format without "{序号}" gives equal titles, which Save2CurrentSchema
        /// rejects.
        /// </summary>
        private void btnCopy_Click(object sender, EventArgs e)
        {
            //判断只选中一个
            if (dgvLuckyItem.SelectedRows.Count != 1)
            {
                MessageBox.Show("请选择一个奖项");
                return;
            }
            LuckyItem srcLuckyItem = (dgvLuckyItem.SelectedRows[0].Tag as LuckyItem);
            if (srcLuckyItem == null) { return; }
            BatchCopyForm bcf = new BatchCopyForm();
            // 1 is the count shown when the dialog opens.
            bcf.count = 1;
            if (bcf.ShowDialog() == DialogResult.OK)
            {
                // A count of 0 or less makes the loop below run no times, so nothing is added.
                int count = bcf.count;
                string srcTitle = srcLuckyItem.Title.Caption;
                // Copies are appended below all existing rows, not next to the source row.
                for (int i = 1; i <= count; i++)
                {
                    string format = bcf.format;
                    LuckyItem item = srcLuckyItem.Clone();
                    // "{序号}" is replaced before "{原标题}", so a source title that itself contains
                    // "{序号}" keeps that text literally.
                    string title = format.Replace("{序号}", i.ToString());
                    title = title.Replace("{原标题}", srcTitle);
                    item.Title.Caption = title;
                    UpdateDGVR(item);
                }
            }
        }

        private void btnImportBGImageResult_Click(object sender, EventArgs e)
        {
            ImportImage("Background", "BackgroundResult");
        }

      private void cbxAutoShowPrize_CheckedChanged(object sender, EventArgs e)
        {
            // Written to the settings at once, independent of the Save button.
            Setting.set_setting("IsAutoShowPrize", cbxAutoShowPrize.Checked?"1":"0", "");
        }

        protected override void Dispose(bool disposing)
        {
            // Disposing the container also disposes the context menu and any other component
            // registered with it.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. tbResultScrollSpeed.Maximum is 4, matching the five speed labels;
        /// KeyPreview is true so SceneSettingForm2_KeyDown sees keys before the focused control.
        /// The sound combos get no change handler here; ReloadMusic passes one to
        /// UIHelper.BindFolder4ComboBox.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            tabControl1 = new System.Windows.Forms.TabControl();
            tabPage4 = new System.Windows.Forms.TabPage();
            cbxAutoShowPrize = new System.Windows.Forms.CheckBox();
            tbResultScrollSpeed = new System.Windows.Forms.TrackBar();
            lblResultScrollSpeed = new System.Windows.Forms.Label();
            label22 = new System.Windows.Forms.Label();
            cbxSubTitleIsScroll = new System.Windows.Forms.CheckBox();
            btnSchemaExport = new System.Windows.Forms.Button();
            btnImportLogoImage = new System.Windows.Forms.Button();
            btnImportCustomImage = new System.Windows.Forms.Button();
            btnImportBGImage = new System.Windows.Forms.Button();
            btnImportBGImageResult = new System.Windows.Forms.Button();
            cbxSchema = new System.Windows.Forms.ComboBox();
            cbxLogo = new System.Windows.Forms.ComboBox();
            cbxCustomPicture = new System.Windows.Forms.ComboBox();
            cbxBackgroundResult = new System.Windows.Forms.ComboBox();
            cbxBackground = new System.Windows.Forms.ComboBox();
            tbxSubTitle = new System.Windows.Forms.TextBox();
            tbxTitle = new System.Windows.Forms.TextBox();
            label13 = new System.Windows.Forms.Label();
            label14 = new System.Windows.Forms.Label();
            label3 = new System.Windows.Forms.Label();
            label1 = new System.Windows.Forms.Label();
            label44 = new System.Windows.Forms.Label();
            label45 = new System.Windows.Forms.Label();
            label46 = new System.Windows.Forms.Label();
            tpLuckyItem = new System.Windows.Forms.TabPage();
            tbxLuckyItemUnit = new System.Windows.Forms.TextBox();
            label38 = new System.Windows.Forms.Label();
            cbxDescOrder = new System.Windows.Forms.CheckBox();
            btnCopy = new System.Windows.Forms.Button();
            btnAdd = new System.Windows.Forms.Button();
            dgvLuckyItem = new System.Windows.Forms.DataGridView();
            Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            cName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            cCount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            cImageName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            Column2 = new System.Windows.Forms.DataGridViewButtonColumn();
            tabPage3 = new System.Windows.Forms.TabPage();
            cbxBanJiangMusic = new System.Windows.Forms.ComboBox();
            cbxResultMusic = new System.Windows.Forms.ComboBox();
            label2 = new System.Windows.Forms.Label();
            label5 = new System.Windows.Forms.Label();
            cbxPrizeShowMusic = new System.Windows.Forms.ComboBox();
            label6 = new System.Windows.Forms.Label();
            btnImportBanJiangMusic = new System.Windows.Forms.Button();
            btnImportResultMusic = new System.Windows.Forms.Button();
            btnImportSrollStopMusic = new System.Windows.Forms.Button();
            btnImportGoalMusic = new System.Windows.Forms.Button();
            btnImportSrollMusic = new System.Windows.Forms.Button();
            btnImportPrizeShowMusic = new System.Windows.Forms.Button();
            btnImportBGMusic = new System.Windows.Forms.Button();
            cbxScrollStopMusic = new System.Windows.Forms.ComboBox();
            cbxGoalMusic = new System.Windows.Forms.ComboBox();
            label12 = new System.Windows.Forms.Label();
            label43 = new System.Windows.Forms.Label();
            cbxScrollStartMusic = new System.Windows.Forms.ComboBox();
            label41 = new System.Windows.Forms.Label();
            cbxBackgroundMusic = new System.Windows.Forms.ComboBox();
            label4 = new System.Windows.Forms.Label();
            btnSave = new System.Windows.Forms.Button();
            btnClose = new System.Windows.Forms.Button();
            fontDialog1 = new System.Windows.Forms.FontDialog();
            colorDialog1 = new System.Windows.Forms.ColorDialog();
            fontDialog2 = new System.Windows.Forms.FontDialog();
            fontDialog3 = new System.Windows.Forms.FontDialog();
            saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            cmsLuckyItem = new System.Windows.Forms.ContextMenuStrip(components);
            tsmiModifyLuckyItem = new System.Windows.Forms.ToolStripMenuItem();
            tsmiDeleteLuckyItem = new System.Windows.Forms.ToolStripMenuItem();
            tsmiMoveUpLuckyItem = new System.Windows.Forms.ToolStripMenuItem();
            tsmiMoveDownLuckyItem = new System.Windows.Forms.ToolStripMenuItem();
            btnImportXuanNianMusic = new System.Windows.Forms.Button();
            label7 = new System.Windows.Forms.Label();
            cbxXuanNianMusic = new System.Windows.Forms.ComboBox();
            tabControl1.SuspendLayout();
            tabPage4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)tbResultScrollSpeed).BeginInit();
            tpLuckyItem.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)dgvLuckyItem).BeginInit();
            tabPage3.SuspendLayout();
            cmsLuckyItem.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            tabControl1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            tabControl1.Controls.Add(tabPage4);
            tabControl1.Controls.Add(tpLuckyItem);
            tabControl1.Controls.Add(tabPage3);
            tabControl1.Location = new System.Drawing.Point(13, 13);
            tabControl1.Name = "tabControl1";
            tabControl1.SelectedIndex = 0;
            tabControl1.Size = new System.Drawing.Size(551, 267);
            tabControl1.TabIndex = 0;
            // 
            // tabPage4
            // 
            tabPage4.Controls.Add(cbxAutoShowPrize);
            tabPage4.Controls.Add(tbResultScrollSpeed);
            tabPage4.Controls.Add(lblResultScrollSpeed);
            tabPage4.Controls.Add(label22);
            tabPage4.Controls.Add(cbxSubTitleIsScroll);
            tabPage4.Controls.Add(btnSchemaExport);
            tabPage4.Controls.Add(btnImportLogoImage);
            tabPage4.Controls.Add(btnImportCustomImage);
            tabPage4.Controls.Add(btnImportBGImage);
            tabPage4.Controls.Add(btnImportBGImageResult);
            tabPage4.Controls.Add(cbxSchema);
            tabPage4.Controls.Add(cbxLogo);
            tabPage4.Controls.Add(cbxCustomPicture);
            tabPage4.Controls.Add(cbxBackgroundResult);
            tabPage4.Controls.Add(cbxBackground);
            tabPage4.Controls.Add(tbxSubTitle);
            tabPage4.Controls.Add(tbxTitle);
            tabPage4.Controls.Add(label13);
            tabPage4.Controls.Add(label14);
            tabPage4.Controls.Add(label3);
            tabPage4.Controls.Add(label1);
            tabPage4.Controls.Add(label44);
            tabPage4.Controls.Add(label45);
            tabPage4.Controls.Add(label46);
            tabPage4.Location = new System.Drawing.Point(4, 22);
            tabPage4.Name = "tabPage4";
            tabPage4.Padding = new System.Windows.Forms.Padding(3);
            tabPage4.Size = new System.Drawing.Size(543, 216);
            tabPage4.TabIndex = 5;
            tabPage4.Text = "基本设置";
            tabPage4.UseVisualStyleBackColor = true;
            // 
            // cbxAutoShowPrize
            // 
            cbxAutoShowPrize.AutoSize = true;
            cbxAutoShowPrize.Location = new System.Drawing.Point(7, 194);
            cbxAutoShowPrize.Name = "cbxAutoShowPrize";
            cbxAutoShowPrize.Size = new System.Drawing.Size(180, 16);
            cbxAutoShowPrize.TabIndex = 4;
            cbxAutoShowPrize.Text = "在启动画面自动播放奖品图片";
            cbxAutoShowPrize.UseVisualStyleBackColor = true;
            cbxAutoShowPrize.CheckedChanged += new System.EventHandler(cbxAutoShowPrize_CheckedChanged);
            // 
            // tbResultScrollSpeed
            // 
            tbResultScrollSpeed.Location = new System.Drawing.Point(349, 133);
            tbResultScrollSpeed.Maximum = 4;
            tbResultScrollSpeed.Name = "tbResultScrollSpeed";
            tbResultScrollSpeed.Size = new System.Drawing.Size(124, 45);
            tbResultScrollSpeed.TabIndex = 49;
            tbResultScrollSpeed.Scroll += new System.EventHandler(tbResultScrollSpeed_Scroll);
            // 
            // lblResultScrollSpeed
            // 
            lblResultScrollSpeed.AutoSize = true;
            lblResultScrollSpeed.Location = new System.Drawing.Point(297, 153);
            lblResultScrollSpeed.Name = "lblResultScrollSpeed";
            lblResultScrollSpeed.Size = new System.Drawing.Size(17, 12);
            lblResultScrollSpeed.TabIndex = 48;
            lblResultScrollSpeed.Text = "慢";
            // 
            // label22
            // 
            label22.AutoSize = true;
            label22.Location = new System.Drawing.Point(280, 133);
            label22.Name = "label22";
            label22.Size = new System.Drawing.Size(53, 12);
            label22.TabIndex = 47;
            label22.Text = "滚动速度";
            // 
            // cbxSubTitleIsScroll
            // 
            cbxSubTitleIsScroll.AutoSize = true;
            cbxSubTitleIsScroll.Location = new System.Drawing.Point(479, 76);
            cbxSubTitleIsScroll.Name = "cbxSubTitleIsScroll";
            cbxSubTitleIsScroll.Size = new System.Drawing.Size(48, 16);
            cbxSubTitleIsScroll.TabIndex = 20;
            cbxSubTitleIsScroll.Text = "滚动";
            cbxSubTitleIsScroll.UseVisualStyleBackColor = true;
            cbxSubTitleIsScroll.CheckedChanged += new System.EventHandler(cbxSubTitleIsScroll_CheckedChanged);
            // 
            // btnSchemaExport
            // 
            btnSchemaExport.Location = new System.Drawing.Point(478, 14);
            btnSchemaExport.Name = "btnSchemaExport";
            btnSchemaExport.Size = new System.Drawing.Size(46, 23);
            btnSchemaExport.TabIndex = 0;
            btnSchemaExport.Text = "导出";
            btnSchemaExport.UseVisualStyleBackColor = true;
            btnSchemaExport.Click += new System.EventHandler(btnSchemaExport_Click);
            // 
            // btnImportLogoImage
            // 
            btnImportLogoImage.Location = new System.Drawing.Point(202, 128);
            btnImportLogoImage.Name = "btnImportLogoImage";
            btnImportLogoImage.Size = new System.Drawing.Size(46, 23);
            btnImportLogoImage.TabIndex = 14;
            btnImportLogoImage.Text = "导入";
            btnImportLogoImage.UseVisualStyleBackColor = true;
            btnImportLogoImage.Click += new System.EventHandler(btnImportLogoImage_Click);
            // 
            // btnImportCustomImage
            // 
            btnImportCustomImage.Location = new System.Drawing.Point(202, 157);
            btnImportCustomImage.Name = "btnImportCustomImage";
            btnImportCustomImage.Size = new System.Drawing.Size(46, 23);
            btnImportCustomImage.TabIndex = 14;
            btnImportCustomImage.Text = "导入";
            btnImportCustomImage.UseVisualStyleBackColor = true;
            btnImportCustomImage.Click += new System.EventHandler(btnImportCustomImage_Click);
            // 
            // btnImportBGImage
            // 
            btnImportBGImage.Location = new System.Drawing.Point(202, 100);
            btnImportBGImage.Name = "btnImportBGImage";
            btnImportBGImage.Size = new System.Drawing.Size(46, 23);
            btnImportBGImage.TabIndex = 14;
            btnImportBGImage.Text = "导入";
            btnImportBGImage.UseVisualStyleBackColor = true;
            btnImportBGImage.Click += new System.EventHandler(btnImportBGImage_Click);
            // 
            // btnImportBGImageResult
            // 
            btnImportBGImageResult.Location = new System.Drawing.Point(478, 101);
            btnImportBGImageResult.Name = "btnImportBGImageResult";
            btnImportBGImageResult.Size = new System.Drawing.Size(46, 23);
            btnImportBGImageResult.TabIndex = 14;
            btnImportBGImageResult.Text = "导入";
            btnImportBGImageResult.UseVisualStyleBackColor = true;
            btnImportBGImageResult.Click += new System.EventHandler(btnImportBGImageResult_Click);
            // 
            // cbxSchema
            // 
            cbxSchema.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cbxSchema.FormattingEnabled = true;
            cbxSchema.Location = new System.Drawing.Point(74, 16);
            cbxSchema.Name = "cbxSchema";
            cbxSchema.Size = new System.Drawing.Size(399, 20);
            cbxSchema.TabIndex = 13;
            cbxSchema.SelectedIndexChanged += new System.EventHandler(cbxSchema_SelectedIndexChanged);
            // 
            // cbxLogo
            // 
            cbxLogo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cbxLogo.FormattingEnabled = true;
            cbxLogo.Location = new System.Drawing.Point(74, 129);
            cbxLogo.Name = "cbxLogo";
            cbxLogo.Size = new System.Drawing.Size(124, 20);
            cbxLogo.TabIndex = 13;
            cbxLogo.SelectedIndexChanged += new System.EventHandler(cbxLogo_SelectedIndexChanged);
            // 
            // cbxCustomPicture
            // 
            cbxCustomPicture.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cbxCustomPicture.FormattingEnabled = true;
            cbxCustomPicture.Location = new System.Drawing.Point(74, 158);
            cbxCustomPicture.Name = "cbxCustomPicture";
            cbxCustomPicture.Size = new System.Drawing.Size(124, 20);
            cbxCustomPicture.TabIndex = 13;
            cbxCustomPicture.SelectedIndexChanged += new System.EventHandler(cbxCustomPicture_SelectedIndexChanged);
            // 
            // cbxBackgroundResult
            // 
            cbxBackgroundResult.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cbxBackgroundResult.FormattingEnabled = true;
            cbxBackgroundResult.Location = new System.Drawing.Point(348, 102);
            cbxBackgroundResult.Name = "cbxBackgroundResult";
            cbxBackgroundResult.Size = new System.Drawing.Size(124, 20);
            cbxBackgroundResult.TabIndex = 13;
            cbxBackgroundResult.SelectedIndexChanged += new System.EventHandler(cbxBackgroundResult_SelectedIndexChanged);
            // 
            // cbxBackground
            // 
            cbxBackground.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cbxBackground.FormattingEnabled = true;
            cbxBackground.Location = new System.Drawing.Point(74, 101);
            cbxBackground.Name = "cbxBackground";
            cbxBackground.Size = new System.Drawing.Size(124, 20);
            cbxBackground.TabIndex = 13;
            cbxBackground.SelectedIndexChanged += new System.EventHandler(cbxBackground_SelectedIndexChanged);
            // 
            // tbxSubTitle
            // 
            tbxSubTitle.Location = new System.Drawing.Point(74, 72);
            tbxSubTitle.Name = "tbxSubTitle";
            tbxSubTitle.Size = new System.Drawing.Size(399, 21);
            tbxSubTitle.TabIndex = 11;
            // 
            // tbxTitle
            // 
            tbxTitle.Location = new System.Drawing.Point(74, 44);
            tbxTitle.Name = "tbxTitle";
            tbxTitle.Size = new System.Drawing.Size(450, 21);
            tbxTitle.TabIndex = 12;
            // 
            // label13
            // 
            label13.AutoSize = true;
            label13.Location = new System.Drawing.Point(265, 106);
            label13.Name = "label13";
            label13.Size = new System.Drawing.Size(77, 12);
            label13.TabIndex = 9;
            label13.Text = "开闭场背景：";
            // 
            // label14
            // 
            label14.AutoSize = true;
            label14.Location = new System.Drawing.Point(27, 132);
            label14.Name = "label14";
            label14.Size = new System.Drawing.Size(41, 12);
            label14.TabIndex = 9;
            label14.Text = "Logo：";
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new System.Drawing.Point(5, 162);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(65, 12);
            label3.TabIndex = 9;
            label3.Text = "自定图片：";
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(5, 19);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(65, 12);
            label1.TabIndex = 9;
            label1.Text = "选择样板：";
            // 
            // label44
            // 
            label44.AutoSize = true;
            label44.Location = new System.Drawing.Point(5, 105);
            label44.Name = "label44";
            label44.Size = new System.Drawing.Size(65, 12);
            label44.TabIndex = 9;
            label44.Text = "抽奖背景：";
            // 
            // label45
            // 
            label45.AutoSize = true;
            label45.Location = new System.Drawing.Point(5, 49);
            label45.Name = "label45";
            label45.Size = new System.Drawing.Size(65, 12);
            label45.TabIndex = 10;
            label45.Text = "标    题：";
            // 
            // label46
            // 
            label46.AutoSize = true;
            label46.Location = new System.Drawing.Point(5, 76);
            label46.Name = "label46";
            label46.Size = new System.Drawing.Size(65, 12);
            label46.TabIndex = 8;
            label46.Text = "副 标 题：";
            // 
            // tpLuckyItem
            // 
            tpLuckyItem.Controls.Add(tbxLuckyItemUnit);
            tpLuckyItem.Controls.Add(label38);
            tpLuckyItem.Controls.Add(cbxDescOrder);
            tpLuckyItem.Controls.Add(btnCopy);
            tpLuckyItem.Controls.Add(btnAdd);
            tpLuckyItem.Controls.Add(dgvLuckyItem);
            tpLuckyItem.Location = new System.Drawing.Point(4, 22);
            tpLuckyItem.Name = "tpLuckyItem";
            tpLuckyItem.Padding = new System.Windows.Forms.Padding(3);
            tpLuckyItem.Size = new System.Drawing.Size(543, 216);
            tpLuckyItem.TabIndex = 1;
            tpLuckyItem.Text = "奖项设置";
            tpLuckyItem.UseVisualStyleBackColor = true;
            tpLuckyItem.Click += new System.EventHandler(tpLuckyItem_Click);
            // 
            // tbxLuckyItemUnit
            // 
            tbxLuckyItemUnit.Location = new System.Drawing.Point(475, 11);
            tbxLuckyItemUnit.Name = "tbxLuckyItemUnit";
            tbxLuckyItemUnit.Size = new System.Drawing.Size(50, 21);
            tbxLuckyItemUnit.TabIndex = 55;
            tbxLuckyItemUnit.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            tbxLuckyItemUnit.TextChanged += new System.EventHandler(tbxLuckyItemUnit_TextChanged);
            // 
            // label38
            // 
            label38.AutoSize = true;
            label38.Location = new System.Drawing.Point(414, 15);
            label38.Name = "label38";
            label38.Size = new System.Drawing.Size(65, 12);
            label38.TabIndex = 54;
            label38.Text = "奖项单位：";
            // 
            // cbxDescOrder
            // 
            cbxDescOrder.AutoSize = true;
            cbxDescOrder.Location = new System.Drawing.Point(134, 12);
            cbxDescOrder.Name = "cbxDescOrder";
            cbxDescOrder.Size = new System.Drawing.Size(84, 16);
            cbxDescOrder.TabIndex = 2;
            cbxDescOrder.Text = "按倒序出场";
            cbxDescOrder.UseVisualStyleBackColor = true;
            // 
            // btnCopy
            // 
            btnCopy.Location = new System.Drawing.Point(58, 8);
            btnCopy.Name = "btnCopy";
            btnCopy.Size = new System.Drawing.Size(70, 23);
            btnCopy.TabIndex = 1;
            btnCopy.Text = "批量复制";
            btnCopy.UseVisualStyleBackColor = true;
            btnCopy.Click += new System.EventHandler(btnCopy_Click);
            // 
            // btnAdd
            // 
            btnAdd.Location = new System.Drawing.Point(6, 8);
            btnAdd.Name = "btnAdd";
            btnAdd.Size = new System.Drawing.Size(50, 23);
            btnAdd.TabIndex = 1;
            btnAdd.Text = "增加";
            btnAdd.UseVisualStyleBackColor = true;
            btnAdd.Click += new System.EventHandler(btnAdd_Click);
            // 
            // dgvLuckyItem
            // 
            dgvLuckyItem.AllowUserToAddRows = false;
            dgvLuckyItem.AllowUserToDeleteRows = false;
            dgvLuckyItem.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            dgvLuckyItem.BackgroundColor = System.Drawing.SystemColors.ButtonFace;
            dgvLuckyItem.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgvLuckyItem.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { Column1, cName, cCount, cImageName, Column2 });
            dgvLuckyItem.Location = new System.Drawing.Point(6, 38);
            dgvLuckyItem.Name = "dgvLuckyItem";
            dgvLuckyItem.ReadOnly = true;
            dgvLuckyItem.RowHeadersWidth = 30;
            dgvLuckyItem.RowTemplate.Height = 23;
            dgvLuckyItem.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            dgvLuckyItem.Size = new System.Drawing.Size(519, 172);
            dgvLuckyItem.TabIndex = 0;
            dgvLuckyItem.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(dgvLuckyItem_CellContentClick);
            dgvLuckyItem.CellContentDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(dgvLuckyItem_CellContentDoubleClick);
            dgvLuckyItem.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(dgvLuckyItem_CellMouseClick);
            dgvLuckyItem.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(dgvLuckyItem_RowPostPaint);
            dgvLuckyItem.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(dgvLuckyItem_MouseDoubleClick);
            // 
            // Column1
            // 
            Column1.HeaderText = "奖项名称";
            Column1.Name = "Column1";
            Column1.ReadOnly = true;
            // 
            // cName
            // 
            cName.HeaderText = "奖品名称";
            cName.Name = "cName";
            cName.ReadOnly = true;
            cName.Width = 120;
            // 
            // cCount
            // 
            cCount.HeaderText = "奖品总数";
            cCount.Name = "cCount";
            cCount.ReadOnly = true;
            cCount.Width = 80;
            // 
            // cImageName
            // 
            cImageName.HeaderText = "图片名称";
            cImageName.Name = "cImageName";
            cImageName.ReadOnly = true;
            // 
            // Column2
            // 
            Column2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            Column2.HeaderText = "编辑";
            Column2.Name = "Column2";
            Column2.ReadOnly = true;
            Column2.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // tabPage3
            // 
            tabPage3.Controls.Add(cbxXuanNianMusic);
            tabPage3.Controls.Add(cbxBanJiangMusic);
            tabPage3.Controls.Add(cbxResultMusic);
            tabPage3.Controls.Add(label7);
            tabPage3.Controls.Add(label2);
            tabPage3.Controls.Add(label5);
            tabPage3.Controls.Add(cbxPrizeShowMusic);
            tabPage3.Controls.Add(label6);
            tabPage3.Controls.Add(btnImportXuanNianMusic);
            tabPage3.Controls.Add(btnImportBanJiangMusic);
            tabPage3.Controls.Add(btnImportResultMusic);
            tabPage3.Controls.Add(btnImportSrollStopMusic);
            tabPage3.Controls.Add(btnImportGoalMusic);
            tabPage3.Controls.Add(btnImportSrollMusic);
            tabPage3.Controls.Add(btnImportPrizeShowMusic);
            tabPage3.Controls.Add(btnImportBGMusic);
            tabPage3.Controls.Add(cbxScrollStopMusic);
            tabPage3.Controls.Add(cbxGoalMusic);
            tabPage3.Controls.Add(label12);
            tabPage3.Controls.Add(label43);
            tabPage3.Controls.Add(cbxScrollStartMusic);
            tabPage3.Controls.Add(label41);
            tabPage3.Controls.Add(cbxBackgroundMusic);
            tabPage3.Controls.Add(label4);
            tabPage3.Location = new System.Drawing.Point(4, 22);
            tabPage3.Name = "tabPage3";
            tabPage3.Padding = new System.Windows.Forms.Padding(3);
            tabPage3.Size = new System.Drawing.Size(543, 241);
            tabPage3.TabIndex = 4;
            tabPage3.Text = "音效设置";
            tabPage3.UseVisualStyleBackColor = true;
            // 
            // cbxBanJiangMusic
            // 
            cbxBanJiangMusic.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cbxBanJiangMusic.FormattingEnabled = true;
            cbxBanJiangMusic.Location = new System.Drawing.Point(85, 178);
            cbxBanJiangMusic.Name = "cbxBanJiangMusic";
            cbxBanJiangMusic.Size = new System.Drawing.Size(181, 20);
            cbxBanJiangMusic.TabIndex = 17;
            // 
            // cbxResultMusic
            // 
            cbxResultMusic.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cbxResultMusic.FormattingEnabled = true;
            cbxResultMusic.Location = new System.Drawing.Point(85, 151);
            cbxResultMusic.Name = "cbxResultMusic";
            cbxResultMusic.Size = new System.Drawing.Size(181, 20);
            cbxResultMusic.TabIndex = 17;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(16, 182);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(65, 12);
            label2.TabIndex = 16;
            label2.Text = "颁奖音乐：";
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.Location = new System.Drawing.Point(16, 155);
            label5.Name = "label5";
            label5.Size = new System.Drawing.Size(65, 12);
            label5.TabIndex = 16;
            label5.Text = "滚动结果：";
            // 
            // cbxPrizeShowMusic
            // 
            cbxPrizeShowMusic.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cbxPrizeShowMusic.FormattingEnabled = true;
            cbxPrizeShowMusic.Location = new System.Drawing.Point(85, 43);
            cbxPrizeShowMusic.Name = "cbxPrizeShowMusic";
            cbxPrizeShowMusic.Size = new System.Drawing.Size(181, 20);
            cbxPrizeShowMusic.TabIndex = 15;
            // 
            // label6
            // 
            label6.AutoSize = true;
            label6.Location = new System.Drawing.Point(16, 46);
            label6.Name = "label6";
            label6.Size = new System.Drawing.Size(65, 12);
            label6.TabIndex = 14;
            label6.Text = "显示奖项：";
            // 
            // btnImportBanJiangMusic
            // 
            btnImportBanJiangMusic.Location = new System.Drawing.Point(268, 177);
            btnImportBanJiangMusic.Name = "btnImportBanJiangMusic";
            btnImportBanJiangMusic.Size = new System.Drawing.Size(46, 23);
            btnImportBanJiangMusic.TabIndex = 10;
            btnImportBanJiangMusic.Text = "导入";
            btnImportBanJiangMusic.UseVisualStyleBackColor = true;
            btnImportBanJiangMusic.Click += new System.EventHandler(btnImportBanJiangMusic_Click);
            // 
            // btnImportResultMusic
            // 
            btnImportResultMusic.Location = new System.Drawing.Point(268, 150);
            btnImportResultMusic.Name = "btnImportResultMusic";
            btnImportResultMusic.Size = new System.Drawing.Size(46, 23);
            btnImportResultMusic.TabIndex = 10;
            btnImportResultMusic.Text = "导入";
            btnImportResultMusic.UseVisualStyleBackColor = true;
            btnImportResultMusic.Click += new System.EventHandler(btnImportResultMusic_Click);
            // 
            // btnImportSrollStopMusic
            // 
            btnImportSrollStopMusic.Location = new System.Drawing.Point(268, 96);
            btnImportSrollStopMusic.Name = "btnImportSrollStopMusic";
            btnImportSrollStopMusic.Size = new System.Drawing.Size(46, 23);
            btnImportSrollStopMusic.TabIndex = 10;
            btnImportSrollStopMusic.Text = "导入";
            btnImportSrollStopMusic.UseVisualStyleBackColor = true;
            btnImportSrollStopMusic.Click += new System.EventHandler(btnImportSrollStopMusic_Click);
            // 
            // btnImportGoalMusic
            // 
            btnImportGoalMusic.Location = new System.Drawing.Point(268, 123);
            btnImportGoalMusic.Name = "btnImportGoalMusic";
            btnImportGoalMusic.Size = new System.Drawing.Size(46, 23);
            btnImportGoalMusic.TabIndex = 10;
            btnImportGoalMusic.Text = "导入";
            btnImportGoalMusic.UseVisualStyleBackColor = true;
            btnImportGoalMusic.Click += new System.EventHandler(btnImportGoalMusic_Click);
            // 
            // btnImportSrollMusic
            // 
            btnImportSrollMusic.Location = new System.Drawing.Point(268, 68);
            btnImportSrollMusic.Name = "btnImportSrollMusic";
            btnImportSrollMusic.Size = new System.Drawing.Size(46, 23);
            btnImportSrollMusic.TabIndex = 10;
            btnImportSrollMusic.Text = "导入";
            btnImportSrollMusic.UseVisualStyleBackColor = true;
            btnImportSrollMusic.Click += new System.EventHandler(btnImportSrollMusic_Click);
            // 
            // btnImportPrizeShowMusic
            // 
            btnImportPrizeShowMusic.Location = new System.Drawing.Point(268, 42);
            btnImportPrizeShowMusic.Name = "btnImportPrizeShowMusic";
            btnImportPrizeShowMusic.Size = new System.Drawing.Size(46, 23);
            btnImportPrizeShowMusic.TabIndex = 10;
            btnImportPrizeShowMusic.Text = "导入";
            btnImportPrizeShowMusic.UseVisualStyleBackColor = true;
            btnImportPrizeShowMusic.Click += new System.EventHandler(btnImportPrizeShowMusic_Click);
            // 
            // btnImportBGMusic
            // 
            btnImportBGMusic.Location = new System.Drawing.Point(268, 14);
            btnImportBGMusic.Name = "btnImportBGMusic";
            btnImportBGMusic.Size = new System.Drawing.Size(46, 23);
            btnImportBGMusic.TabIndex = 10;
            btnImportBGMusic.Text = "导入";
            btnImportBGMusic.UseVisualStyleBackColor = true;
            btnImportBGMusic.Click += new System.EventHandler(btnImportBGMusic_Click);
            // 
            // cbxScrollStopMusic
            // 
            cbxScrollStopMusic.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cbxScrollStopMusic.FormattingEnabled = true;
            cbxScrollStopMusic.Location = new System.Drawing.Point(85, 97);
            cbxScrollStopMusic.Name = "cbxScrollStopMusic";
            cbxScrollStopMusic.Size = new System.Drawing.Size(181, 20);
            cbxScrollStopMusic.TabIndex = 9;
            // 
            // cbxGoalMusic
            // 
            cbxGoalMusic.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cbxGoalMusic.FormattingEnabled = true;
            cbxGoalMusic.Location = new System.Drawing.Point(85, 124);
            cbxGoalMusic.Name = "cbxGoalMusic";
            cbxGoalMusic.Size = new System.Drawing.Size(181, 20);
            cbxGoalMusic.TabIndex = 9;
            // 
            // label12
            // 
            label12.AutoSize = true;
            label12.Location = new System.Drawing.Point(16, 102);
            label12.Name = "label12";
            label12.Size = new System.Drawing.Size(65, 12);
            label12.TabIndex = 8;
            label12.Text = "停止音乐：";
            // 
            // label43
            // 
            label43.AutoSize = true;
            label43.Location = new System.Drawing.Point(16, 129);
            label43.Name = "label43";
            label43.Size = new System.Drawing.Size(65, 12);
            label43.TabIndex = 8;
            label43.Text = "中奖音乐：";
            // 
            // cbxScrollStartMusic
            // 
            cbxScrollStartMusic.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cbxScrollStartMusic.FormattingEnabled = true;
            cbxScrollStartMusic.Location = new System.Drawing.Point(85, 70);
            cbxScrollStartMusic.Name = "cbxScrollStartMusic";
            cbxScrollStartMusic.Size = new System.Drawing.Size(181, 20);
            cbxScrollStartMusic.TabIndex = 9;
            // 
            // label41
            // 
            label41.AutoSize = true;
            label41.Location = new System.Drawing.Point(16, 74);
            label41.Name = "label41";
            label41.Size = new System.Drawing.Size(65, 12);
            label41.TabIndex = 8;
            label41.Text = "滚动音乐：";
            // 
            // cbxBackgroundMusic
            // 
            cbxBackgroundMusic.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cbxBackgroundMusic.FormattingEnabled = true;
            cbxBackgroundMusic.Location = new System.Drawing.Point(85, 16);
            cbxBackgroundMusic.Name = "cbxBackgroundMusic";
            cbxBackgroundMusic.Size = new System.Drawing.Size(181, 20);
            cbxBackgroundMusic.TabIndex = 9;
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Location = new System.Drawing.Point(16, 20);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(65, 12);
            label4.TabIndex = 8;
            label4.Text = "入场音乐：";
            // 
            // btnSave
            // 
            btnSave.Location = new System.Drawing.Point(404, 286);
            btnSave.Name = "btnSave";
            btnSave.Size = new System.Drawing.Size(75, 23);
            btnSave.TabIndex = 1;
            btnSave.Text = "保存";
            btnSave.UseVisualStyleBackColor = true;
            btnSave.Click += new System.EventHandler(btnSave_Click);
            // 
            // btnClose
            // 
            btnClose.Location = new System.Drawing.Point(485, 286);
            btnClose.Name = "btnClose";
            btnClose.Size = new System.Drawing.Size(75, 23);
            btnClose.TabIndex = 1;
            btnClose.Text = "关闭";
            btnClose.UseVisualStyleBackColor = true;
            btnClose.Click += new System.EventHandler(btnClose_Click);
            // 
            // fontDialog1
            // 
            fontDialog1.Color = System.Drawing.SystemColors.ControlText;
            // 
            // fontDialog2
            // 
            fontDialog2.Color = System.Drawing.SystemColors.ControlText;
            // 
            // fontDialog3
            // 
            fontDialog3.Color = System.Drawing.SystemColors.ControlText;
            // 
            // openFileDialog1
            // 
            openFileDialog1.FileName = "openFileDialog1";
            // 
            // cmsLuckyItem
            // 
            cmsLuckyItem.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { tsmiModifyLuckyItem, tsmiDeleteLuckyItem, tsmiMoveUpLuckyItem, tsmiMoveDownLuckyItem });
            cmsLuckyItem.Name = "cmsLuckyItem";
            cmsLuckyItem.Size = new System.Drawing.Size(101, 92);
            // 
            // tsmiModifyLuckyItem
            // 
            tsmiModifyLuckyItem.Name = "tsmiModifyLuckyItem";
            tsmiModifyLuckyItem.Size = new System.Drawing.Size(100, 22);
            tsmiModifyLuckyItem.Text = "修改";
            tsmiModifyLuckyItem.Click += new System.EventHandler(tsmiModifyLuckyItem_Click);
            // 
            // tsmiDeleteLuckyItem
            // 
            tsmiDeleteLuckyItem.Name = "tsmiDeleteLuckyItem";
            tsmiDeleteLuckyItem.Size = new System.Drawing.Size(100, 22);
            tsmiDeleteLuckyItem.Text = "删除";
            tsmiDeleteLuckyItem.Click += new System.EventHandler(tsmiDeleteLuckyItem_Click);
            // 
            // tsmiMoveUpLuckyItem
            // 
            tsmiMoveUpLuckyItem.Name = "tsmiMoveUpLuckyItem";
            tsmiMoveUpLuckyItem.Size = new System.Drawing.Size(100, 22);
            tsmiMoveUpLuckyItem.Text = "上移";
            tsmiMoveUpLuckyItem.Click += new System.EventHandler(tsmiMoveUp_Click);
            // 
            // tsmiMoveDownLuckyItem
            // 
            tsmiMoveDownLuckyItem.Name = "tsmiMoveDownLuckyItem";
            tsmiMoveDownLuckyItem.Size = new System.Drawing.Size(100, 22);
            tsmiMoveDownLuckyItem.Text = "下移";
            tsmiMoveDownLuckyItem.Click += new System.EventHandler(tsmiMoveDown_Click);
            // 
            // btnImportXuanNianMusic
            // 
            btnImportXuanNianMusic.Location = new System.Drawing.Point(268, 204);
            btnImportXuanNianMusic.Name = "btnImportXuanNianMusic";
            btnImportXuanNianMusic.Size = new System.Drawing.Size(46, 23);
            btnImportXuanNianMusic.TabIndex = 10;
            btnImportXuanNianMusic.Text = "导入";
            btnImportXuanNianMusic.UseVisualStyleBackColor = true;
            btnImportXuanNianMusic.Click += new System.EventHandler(btnImportXuanNianMusic_Click);
            // 
            // label7
            // 
            label7.AutoSize = true;
            label7.Location = new System.Drawing.Point(16, 209);
            label7.Name = "label7";
            label7.Size = new System.Drawing.Size(65, 12);
            label7.TabIndex = 16;
            label7.Text = "悬念音乐：";
            // 
            // cbxXuanNianMusic
            // 
            cbxXuanNianMusic.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cbxXuanNianMusic.FormattingEnabled = true;
            cbxXuanNianMusic.Location = new System.Drawing.Point(85, 205);
            cbxXuanNianMusic.Name = "cbxXuanNianMusic";
            cbxXuanNianMusic.Size = new System.Drawing.Size(181, 20);
            cbxXuanNianMusic.TabIndex = 17;
            // 
            // SceneSettingForm2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(576, 316);
            this.Controls.Add(btnClose);
            this.Controls.Add(btnSave);
            this.Controls.Add(tabControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.Name = "SceneSettingForm2";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "编排抽奖方案";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(SceneSettingForm_FormClosing);
            this.VisibleChanged += new System.EventHandler(SceneSettingForm_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(SceneSettingForm2_KeyDown);
            tabControl1.ResumeLayout(false);
            tabPage4.ResumeLayout(false);
            tabPage4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)tbResultScrollSpeed).EndInit();
            tpLuckyItem.ResumeLayout(false);
            tpLuckyItem.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)dgvLuckyItem).EndInit();
            tabPage3.ResumeLayout(false);
            tabPage3.PerformLayout();
            cmsLuckyItem.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
