using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Obremex.LuckyDraw;
using Xunit;

namespace LuckyDraw.Tests
{
    /// <summary>
    /// The scheme editor, the prize editor and the system settings, driven through their own
    /// controls and handlers while the draw window runs.
    /// </summary>
    [Collection("db")]
    public class SettingsTests
    {
        private const BindingFlags Any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        private static T F<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, Any).GetValue(o);
        }

        private static object Call(object o, string name, params object[] args)
        {
            return o.GetType().GetMethod(name, Any).Invoke(o, args);
        }

        private static void Click(object o, string handler)
        {
            Call(o, handler, null, EventArgs.Empty);
        }

        /// <summary>
        /// Acts on the next dialog of the given type once it shows, as the user would.
        /// </summary>
        private static void OnDialog(string type, Action<Form> act)
        {
            Timer t = new Timer { Interval = 50 };
            t.Tick += (s, e) =>
            {
                Form f = Application.OpenForms.Cast<Form>().LastOrDefault(x => x.GetType().Name == type && x.Visible);
                if (f == null)
                    return;
                t.Stop();
                act(f);
            };
            t.Start();
        }

        /// <summary>
        /// Answers the next file dialog with this path, as the user types it and presses Open or
        /// Save.
        /// </summary>
        private static void OnFileDialog(string path)
        {
            OnDialog("DialogForm", f =>
            {
                Button ok = f.Controls.OfType<Button>().First(b => b.Text == "Open" || b.Text == "Save");
                f.Controls.OfType<ComboBox>().First(c => c.GetType() == typeof(ComboBox) && c.Top == ok.Top).Text = path;
                ok.PerformClick();
            });
        }

        /// <summary>
        /// Runs the job and answers the message box it raises; returns the message.
        /// </summary>
        private static string Message(Action job, DialogResult answer = DialogResult.OK)
        {
            string text = null;
            OnDialog("MessageBoxForm", f => { text = F<string>(f, "msgbox_text"); f.DialogResult = answer; });
            job();
            DrawTests.Pump(() => text != null);
            return text;
        }

        /// <summary>
        /// Opens the scheme editor over the draw window; the scheme file it saves is dropped after.
        /// </summary>
        private static void Editor(Action<SceneSettingForm2, DataGridView> job)
        {
            // A first run has no LastSchema: saves go to the scheme the window loaded.
            Obremex.CommonLib.App.Global.config.setValue("LastSchema", "", true);
            string file = Path.Combine(Application.StartupPath, "Schema", "系统默认.xml");
            try
            {
                DrawTests.Run(form =>
                {
                    SceneSettingForm2 editor = new SceneSettingForm2() { ParentForm = form };
                    form.ShowForm(editor);
                    job(editor, F<DataGridView>(editor, "dgvLuckyItem"));
                });
            }
            finally
            {
                File.Delete(file);
            }
        }

        private static void Select(DataGridView dgv, int row)
        {
            dgv.ClearSelection();
            dgv.Rows[row].Selected = true;
        }

        private static Obremex.LuckyDraw.Schema.Schema Saved(SceneSettingForm2 editor)
        {
            Assert.True((bool)Call(editor, "Save2CurrentSchema"));
            return Obremex.LuckyDraw.Schema.Schema.LoadFromXml(Path.Combine(Application.StartupPath, "Schema", Global.CurSchema.Name));
        }

        [Fact]
        public void SchemeEditedAndSavedComesBackTheSameFromItsXml()
        {
            Editor((editor, dgv) =>
            {
                F<TextBox>(editor, "tbxTitle").Text = "公司年会";
                F<TextBox>(editor, "tbxSubTitle").Text = "新年快乐";
                F<CheckBox>(editor, "cbxDescOrder").Checked = true;
                F<TrackBar>(editor, "tbResultScrollSpeed").Value = 3;
                F<CheckBox>(editor, "cbxAutoShowPrize").Checked = true;
                Assert.Equal("1", BaseLib.BLL.Setting.get_setting_value("IsAutoShowPrize"));
                F<CheckBox>(editor, "cbxAutoShowPrize").Checked = false;

                var schema = Saved(editor);
                Assert.Equal("公司年会", schema.Title.Caption);
                Assert.Equal("新年快乐", schema.SubTitle.Caption);
                Assert.True(schema.IsDescOrder);
                Assert.Equal(3, schema.ResultScrollSpeed);
                Assert.Equal(new[] { "一等奖", "二等奖", "三等奖" }, schema.LuckyItems.Select(li => li.Title.Caption).ToArray());
            });
        }

        [Fact]
        public void PrizeIsAddedEditedBatchCopiedAndDeleted()
        {
            Editor((editor, dgv) =>
            {
                OnDialog("LuckyItemEditForm", f =>
                {
                    F<TextBox>(f, "tbxCaption").Text = "特等奖";
                    F<TextBox>(f, "tbxPrizeName").Text = "汽车";
                    F<Button>(f, "btnSave").PerformClick();
                });
                Click(editor, "btnAdd_Click");
                Assert.Equal(4, dgv.Rows.Count);

                // The custom name font of the edited prize is chosen in FontForm.
                Select(dgv, 3);
                OnDialog("LuckyItemEditForm", f =>
                {
                    F<TextBox>(f, "tbxPrizeName").Text = "跑车";
                    OnDialog("FontForm", ff => { F<NumericUpDown>(ff, "nudSize").Value = 20; F<CheckBox>(ff, "cbxBold").Checked = false; ((FontForm)ff).AcceptButton.PerformClick(); });
                    F<CheckBox>(f, "cbxIsUseCustomNameFont").Checked = true;
                    F<Button>(f, "btnNameFont").PerformClick();
                    F<Button>(f, "btnSave").PerformClick();
                });
                Call(editor, "edit");

                OnDialog("BatchCopyForm", f => { F<NumericUpDown>(f, "nudCount").Value = 2; ((BatchCopyForm)f).AcceptButton.PerformClick(); });
                Click(editor, "btnCopy_Click");
                Assert.Equal(new[] { "特等奖1", "特等奖2" }, new[] { dgv.Rows[4].Cells[0].Value, dgv.Rows[5].Cells[0].Value });

                Select(dgv, 4);
                Assert.Equal("确认要删除选择的奖项吗？", Message(() => Click(editor, "tsmiDeleteLuckyItem_Click"), DialogResult.Yes));

                var schema = Saved(editor);
                Assert.Equal(new[] { "一等奖", "二等奖", "三等奖", "特等奖", "特等奖2" }, schema.LuckyItems.Select(li => li.Title.Caption).ToArray());
                LuckyItem special = schema.LuckyItems[3];
                Assert.Equal("跑车", special.PrizeName);
                Assert.True(special.IsUseCustomNameFont);
                Assert.Equal(20, special.NameFont.Size);
                Assert.Equal("跑车", schema.LuckyItems[4].PrizeName);
            });
        }

        [Fact]
        public void EditorsRefuseTwoPrizesWithOneTitleAndMoreGroupsThanWinners()
        {
            Editor((editor, dgv) =>
            {
                // A batch copy without {序号} gives equal titles, which the scheme editor refuses.
                Select(dgv, 0);
                OnDialog("BatchCopyForm", f => { F<TextBox>(f, "tbxFormat").Text = "{原标题}"; ((BatchCopyForm)f).AcceptButton.PerformClick(); });
                Click(editor, "btnCopy_Click");
                // Moved up among the prizes, the copy is refused: the scheme keeps its prizes, and
                // an export writes nothing.
                Select(dgv, 3);
                Click(editor, "tsmiMoveUp_Click");
                Assert.Equal("标题不能重复", Message(() => Assert.False((bool)Call(editor, "Save2CurrentSchema"))));
                Assert.Equal(3, Global.CurSchema.LuckyItems.Count);
                string export = Path.Combine(Application.StartupPath, "export.xml");
                File.Delete(export);
                using (MessageBoxCloser.Start())
                {
                    OnFileDialog(export);
                    Click(editor, "btnSchemaExport_Click");
                }
                Assert.False(File.Exists(export));

                LuckyItemEditForm lief = new LuckyItemEditForm() { item = Global.CurSchema.LuckyItems[1] };
                lief.Show();
                F<TextBox>(lief, "tbxCaption").Text = "一等奖";
                Assert.Equal("奖项名称不能重复", Message(() => F<Button>(lief, "btnSave").PerformClick()));
                F<TextBox>(lief, "tbxCaption").Text = "二等奖";
                F<ComboBox>(lief, "cbxGroupCount").Text = "3";
                Assert.Equal("分组数量不能大于中奖名额", Message(() => F<Button>(lief, "btnSave").PerformClick()));
                Assert.Equal(DialogResult.None, lief.DialogResult);
                // A refused save leaves the prize as it was.
                Assert.Equal(1, Global.CurSchema.LuckyItems[1].GroupCount);
                // So does a box with no whole number in it.
                F<ComboBox>(lief, "cbxGroupCount").Text = "1";
                F<TextBox>(lief, "tbxRowSpace").Text = "";
                Assert.Equal("输入了非整数，请重新输入", Message(() => F<Button>(lief, "btnSave").PerformClick()));
                // "无" names no picture to delete.
                F<ComboBox>(lief, "cbxImage").SelectedIndex = 0;
                Click(lief, "btnDeleteImage_Click");
                lief.Dispose();
            });
        }

        /// <summary>
        /// A scheme with no logo and no custom image takes each from an import.
        /// </summary>
        [Fact]
        public void LogoAndCustomImageAreImportedIntoASchemeWithoutThem()
        {
            string png = Path.Combine(Application.StartupPath, "logo.png");
            using (Bitmap image = new Bitmap(20, 20))
                image.Save(png);
            DrawTests.WithScheme(sample => Regex.Replace(sample, "\\s*<(Logo|CustomImage) Name=\"\" Width=\"0\" Height=\"0\" />", ""), () => Editor((editor, dgv) =>
            {
                Assert.Null(Global.CurSchema.Logo.Image);
                OnFileDialog(png);
                Click(editor, "btnImportLogoImage_Click");
                Assert.StartsWith("logo_", Global.CurSchema.Logo.Image.Name);
                Assert.Null(Global.CurSchema.CustomImage.Image);
                OnFileDialog(png);
                Click(editor, "btnImportCustomImage_Click");
                Assert.StartsWith("logo_", Global.CurSchema.CustomImage.Image.Name);
            }));
        }

        /// <summary>
        /// The shortcut dialog lists the keys, shows the key set and takes the key chosen.
        /// </summary>
        [Fact]
        public void ShortcutDialogShowsTheKeySetAndTakesTheKeyChosen()
        {
            Obremex.LuckyDraw.Model.ShortKey sk = new Obremex.LuckyDraw.Model.ShortKey() { BizCode = "SwitchScroll", KeyCode = Keys.F2, Control = true };
            using (Obremex.LuckyDraw.UI.ShortKeyForm dialog = new Obremex.LuckyDraw.UI.ShortKeyForm(sk))
            {
                dialog.Show();
                ComboBox keys = F<ComboBox>(dialog, "cbxKeys");
                Assert.Equal("F2", keys.SelectedValue);
                keys.SelectedValue = "B";
                F<Button>(dialog, "btnOK").PerformClick();
            }
            Assert.Equal(Keys.B, sk.KeyCode);
            Assert.True(sk.Control);
        }

        /// <summary>
        /// The editor forwards its keys to the draw window: at Launch, a space typed into its title
        /// box is text, while its Ctrl shortcuts still act.
        /// </summary>
        [Fact]
        public void KeysTypedIntoTheEditorAreTextWhileItsShortcutsStillAct()
        {
            Editor((editor, dgv) =>
            {
                TextBox title = F<TextBox>(editor, "tbxTitle");
                F<TabControl>(editor, "tabControl1").SelectedTab = (TabPage)title.Parent;
                title.Focus();
                Assert.True(title.Focused);
                editor.KeyEvent(new KeyEventArgs(Keys.Space));
                Assert.Null(Global.CurSchema.CurrentLuckyItem);
                editor.KeyEvent(new KeyEventArgs(Keys.Control | Keys.Q));
                Assert.True(Global.Instance.mainForm.OwnedForms.OfType<ControllerForm>().Single().Visible);
            });
        }

        [Fact]
        public void ShortcutKeyChangedInSystemSettingsThenDrivesKeyEvent()
        {
            DrawTests.Run(form =>
            {
                SystemSettingForm settings = new SystemSettingForm();
                form.ShowForm(settings);
                try
                {
                    // The box takes the pressed key on KeyDown and stores it on KeyUp.
                    foreach (var press in new[] { Tuple.Create("txtShortKeyStartScroll", Keys.B), Tuple.Create("txtShortKeyMiniBox", Keys.F9) })
                    {
                        TextBox box = F<TextBox>(settings, press.Item1);
                        settings.ActiveControl = box;
                        Call(settings, press.Item1 + "_KeyDown", box, new KeyEventArgs(press.Item2));
                        Call(settings, press.Item1 + "_KeyUp", box, new KeyEventArgs(press.Item2));
                        Assert.Equal(press.Item2.ToString(), box.Text);
                    }
                    // The keys are then pressed on the draw window.
                    settings.Close();
                    form.KeyEvent(new KeyEventArgs(Keys.Space));
                    Assert.Null(Global.CurSchema.CurrentLuckyItem);
                    form.KeyEvent(new KeyEventArgs(Keys.B));
                    Assert.NotNull(Global.CurSchema.CurrentLuckyItem);
                    // MiniBox had no row: it is added. (Minimising needs a window manager.)
                    Assert.Equal("MiniBox", Obremex.LuckyDraw.BLL.ShortKey.query_by_keycode("F9", false, false, false).BizCode);
                }
                finally
                {
                    Obremex.LuckyDraw.BLL.ShortKey.update(new Obremex.LuckyDraw.Model.ShortKey() { BizCode = "SwitchScroll", KeyCode = Keys.Space });
                    Obremex.LuckyDraw.BLL.ShortKey.delete("MiniBox");
                }
            });
        }
    }
}
