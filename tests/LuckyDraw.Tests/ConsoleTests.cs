/*
 * Tests the draw window (MainForm) by calling its console commands inside DrawTests.Run and
 * answering the modal dialogs those commands open. Answer runs a command on the test thread, and a
 * 50 ms WinForms timer hands each new modal form, in the order it appears, to the next scripted
 * step. Message boxes are read by reflection into the static `said` list, which each Answer clears
 * first. DrawOne gives most tests a first prize that is drawn and saved. The tests then check
 * Global state, the Goal and Log stores, and the exported files; the xUnit "db" collection keeps
 * them from running in parallel with other tests in it, since they share that global state and
 * `said`.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Obremex.CommonLib.Util;
using Obremex.LuckyDraw;
using Obremex.LuckyDraw.Model;
using Obremex.LuckyDraw.UI;
using Xunit;
using Goals = Obremex.LuckyDraw.BLL.Goal;
using Logs = Obremex.LuckyDraw.BLL.Log;

namespace LuckyDraw.Tests
{
    /// <summary>
    /// The console's jobs on the draw window, with the dialogs they open answered as a user would.
    /// </summary>
    [Collection("db")]
    public class ConsoleTests
    {
        /// <summary>
        /// Static, so the Said step (a field lambda) can fill it; every Answer clears it first, so
        /// after an Answer it holds only that job's message boxes, in the order they were closed.
        /// </summary>
        private static readonly List<string> said = new List<string>();
        /// <summary>
        /// The export tests look for ExportResult's files in this folder.
        /// </summary>
        private static readonly string results = Path.Combine(Application.StartupPath, "中奖结果");

        /// <summary>
        /// Runs the job and answers, in order, each dialog it opens (the wait dialog ends itself).
        /// </summary>
        private static void Answer(Action job, params Action<Form>[] steps)
        {
            // Forms already handed to a step. Each form is answered at most once, so a dialog
            // still visible while its step runs is not given the next step.
            List<Form> done = new List<Form>();
            said.Clear();
            // The WinForms timer ticks on the UI thread from whatever message loop is running,
            // including the modal loop of a dialog the job is blocked in; that is how the job's
            // dialogs get answered.
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                // The wait dialog is skipped because it closes itself, so only dialogs that need a
                // user are matched to steps.
                Form f = Application.OpenForms.Cast<Form>().FirstOrDefault(x => x.Modal && x.Visible && !(x is WaitForm) && !done.Contains(x));
                // Once every step is used, further dialogs are left alone.
                if (f != null && done.Count < steps.Length)
                {
                    done.Add(f);
                    // Queued, so a step that opens a message box leaves the timer free to answer it.
                    f.BeginInvoke(steps[done.Count - 1], f);
                }
            };
            timer.Start();
            try
            {
                job();
            }
            finally
            {
                // Disposed even if the job throws, so this timer cannot answer dialogs opened by a
                // later test.
                timer.Dispose();
            }
            // If the job opened fewer dialogs than steps were given, the test fails here.
            Assert.Equal(steps.Length, done.Count);
        }

        // Reads a message box and closes it.
        private static readonly Action<Form> Said = f =>
        {
            // Reads the text from the message box form's private field msgbox_text.
            said.Add((string)f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f));
            f.Close();
        };

        private static void Press(Form f, string text)
        {
            // Searches only the form's direct child buttons; First throws if no button has this
            // text.
            f.Controls.OfType<Button>().First(b => b.Text == text).PerformClick();
        }

        /// <summary>
        /// Picks the entry with this value in a prize (or winner) list, or types it into every box,
        /// and confirms.
        /// </summary>
        private static Action<Form> Pick(string value)
        {
            // For example, the CancelMan test gives Pick("一等奖") to choose the prize, then
            // Pick(won.Id.ToString()) to type the winner's id into the next dialog.
            return f =>
            {
                Control[] list = f.Controls.Find("cbxLuckyItem", true);
                // The prize list can sit inside a container, so the search is recursive; text
                // boxes are only looked for among direct children.
                if (list.Length > 0)
                    ((ComboBox)list[0]).SelectedValue = value;
                foreach (TextBox tbx in f.Controls.OfType<TextBox>())
                    tbx.Text = value;
                Press(f, "确定");
            };
        }

        /// <summary>
        /// Launches if needed and draws the prize on screen: Start, Stop, then waits for the save.
        /// </summary>
        private static LuckyItem DrawOne(MainForm form)
        {
            // No current prize means the draw has not been launched yet; this switch launches it
            // and makes the first prize current.
            if (Global.CurSchema.CurrentLuckyItem == null)
                form.SwitchScroll();
            LuckyItem li = Global.CurSchema.CurrentLuckyItem;
            // The first switch starts the scroll and the second stops it, which draws the winners.
            form.SwitchScroll();
            form.SwitchScroll();
            // Waits until a result exists for this prize and the save has finished, so callers see
            // the saved winners.
            DrawTests.Pump(() => Global.schemaManager.Results.Any(r => r.LuckyItem == li) && !TaskManager.Instance.isSaving);
            return li;
        }

        [Fact]
        public void ResetClearsTheDrawAndGoesBackToLaunch()
        {
            DrawTests.Run(form =>
            {
                DrawOne(form);
                // The Restart confirmation is answered Yes. Everything the draw produced must be
                // gone: current prize, results, goals, result logs and the cache file.
                Answer(() => form.DoCmd("Restart"), f => f.DialogResult = DialogResult.Yes);
                Assert.Null(Global.CurSchema.CurrentLuckyItem);
                Assert.Empty(Global.schemaManager.Results);
                Assert.False(Goals.hasGoal());
                Assert.Empty(Logs.query(LogType.Result));
                Assert.False(File.Exists(Global.Instance.ResultCacheFile));
            });
        }

        [Fact]
        public void TemporaryPrizeAddedAfterTheLastIsDrawn()
        {
            DrawTests.Run(form =>
            {
                DrawTests.DrawAll(form);
                form.SwitchAllResult();
                // Shows all results once every prize is drawn, then adds a prize captioned 临时奖
                // through the dialog's 应用 button.
                Answer(form.add_lucky, f => { f.Controls.Find("tbxCaption", true)[0].Text = "临时奖"; Press(f, "应用"); });
                LuckyItem temp = Global.CurSchema.CurrentLuckyItem;
                Assert.True(temp.IsTemp && temp.Title.Caption == "临时奖" && temp.Status == LuckyRunStatus.Plan);
                DrawOne(form);
                Assert.Single(Goals.query("临时奖", Goal.get_list_status(10), -1));
            });
        }

        [Fact]
        public void ForfeitedPrizeOnScreenStopsAndTheDrawStepsOn()
        {
            DrawTests.Run(form =>
            {
                form.SwitchScroll();
                LuckyItem first = Global.CurSchema.CurrentLuckyItem;
                // Forfeits 一等奖 while it is the current prize. It stops with no places left, and
                // the next switch moves on to 二等奖.
                Answer(form.RemoveLucky, Pick("一等奖"));
                Assert.True(first.LuckyCount == 0 && first.PrepareCount == 0 && first.Status == LuckyRunStatus.Stop);
                form.SwitchScroll();
                Assert.Equal("二等奖", Global.CurSchema.CurrentLuckyItem.Title.Caption);
            });
        }

        /// <summary>
        /// 一等奖 is drawn in 2 rounds of 1, its group shown in its title; after the first round
        /// the rest is forfeited, and the prize is still laid out as the worker does it.
        /// </summary>
        [Fact]
        public void AGroupPrizeWithItsRestForfeitedIsStillLaidOut()
        {
            // Regex.Replace with count 1 changes only the first prize whose LuckyCount is 1 into 2
            // places in 2 groups; the lazy .*? stops at that prize's GroupCount. The string
            // Replace then turns on group names for every prize.
            DrawTests.WithScheme(sample => new Regex("LuckyCount=\"1\"(.*?)GroupCount=\"1\"").Replace(sample, "LuckyCount=\"2\"$1GroupCount=\"2\"", 1).Replace("IsShowGroupName=\"0\"", "IsShowGroupName=\"1\""), () =>
            {
                DrawTests.Run(form =>
                {
                    LuckyItem li = DrawOne(form);
                    Answer(form.RemoveLucky, Pick("一等奖"));
                    Assert.True(li.LuckyCount == 1 && li.GroupCount == 2);
                    // This has no assertion: the test passes as long as layout of the
                    // half-forfeited group prize does not throw.
                    Global.CurSchema.CountLayout(form.ClientSize.Width, form.ClientSize.Height);
                });
            });
        }

        /// <summary>
        /// The prize dialog lists the prizes with places left when its caller gives no list, finds
        /// the one picked, and finds none once every prize is drawn.
        /// </summary>
        [Fact]
        public void PrizeDialogOffersThePrizesWithPlacesLeft()
        {
            DrawTests.Run(form =>
            {
                SelectLuckyItemForm select = new SelectLuckyItemForm();
                // Shown modeless so the test can press its buttons itself. At the start every
                // prize has places left, so list index 1 is LuckyItems[1].
                select.Show();
                ((ComboBox)select.Controls.Find("cbxLuckyItem", true)[0]).SelectedIndex = 1;
                Press(select, "确定");
                Assert.Same(Global.CurSchema.LuckyItems[1], select.item);
                select.Dispose();

                DrawTests.DrawAll(form);
                select = new SelectLuckyItemForm();
                select.Show();
                // Once every prize is drawn the list is empty, and OK gives no prize.
                Press(select, "确定");
                Assert.Null(select.item);
                select.Dispose();
            });
        }

        /// <summary>
        /// A dialog opens centred over the draw window, also where the window does not stand at
        /// the origin (as on a second screen).
        /// </summary>
        [Fact]
        public void DialogOpensCentredOverTheDrawWindow()
        {
            DrawTests.Run(form =>
            {
                // Window at (200,100), 800x600, with its centre at (600,400). A 300x200 dialog is
                // expected at (450,300).
                form.Bounds = new Rectangle(200, 100, 800, 600);
                Form dialog = new Form() { Size = new Size(300, 200) };
                form.ShowForm(dialog);
                Assert.Equal(new Point(200 + 400 - dialog.Width / 2, 100 + 300 - dialog.Height / 2), dialog.Location);
                dialog.Dispose();
            });
        }

        [Fact]
        public void VoidedWinnerIsMarkedAndLogged()
        {
            DrawTests.Run(form =>
            {
                Goal won = DrawOne(form).Luckys[0];
                // The first step picks the prize, the second types the drawn winner's id.
                Answer(form.CancelMan, Pick("一等奖"), Pick(won.Id.ToString()));
                Assert.Equal(won.ShowName + "(已作废)", Goals.query("一等奖", Goal.get_list_status(3), -1).Single().ShowName);
                Assert.Contains(Logs.query(LogType.Result), l => l.Message == "一等奖 作废: " + won.ShowName);
            });
        }

        [Fact]
        public void VoidedPlaceIsDrawnAgain()
        {
            DrawTests.Run(form =>
            {
                LuckyItem li = DrawOne(form);
                // Voids the winner directly through the Goal store rather than the console.
                Goals.cancel(Goals.query("一等奖", Goal.get_list_status(10), -1)[0]);
                // Choosing the prize for an extra draw puts it in append mode and running, so the
                // next switch draws only the voided place.
                Answer(form.AppendMan, Pick("一等奖"));
                Assert.True(li.IsAppendMode && li.Status == LuckyRunStatus.Running);
                form.SwitchScroll();
                DrawTests.Pump(() => Logs.query(LogType.Result).Any(l => l.Message.Contains("补抽")));
                Goal again = Goals.query("一等奖", Goal.get_list_status(4), -1).Single();
                // The new winner takes place 1, the voided one, and no voided places are left
                // afterwards.
                Assert.Equal(1, again.Index);
                Assert.EndsWith("补抽：" + again.ShowName, Logs.query(LogType.Result).Last().Message);
                Assert.Equal(0, li.CancelCount);
            });
        }

        [Fact]
        public void PrizesAreDrawnInTheChangedOrder()
        {
            DrawTests.Run(form =>
            {
                // Presses ↓ twice, saves and closes; saving then shows a message box, which Said
                // answers. The expected order puts 一等奖 last.
                Answer(() => form.DoCmd("ChangeOrder"), f => { Press(f, "↓"); Press(f, "↓"); Press(f, "保存"); Press(f, "关闭"); }, Said);
                Assert.Equal(new[] { "二等奖", "三等奖", "一等奖" }, Global.CurSchema.LuckyItems.Select(li => li.Title.Caption));
                form.SwitchScroll();
                Assert.Equal("二等奖", Global.CurSchema.CurrentLuckyItem.Title.Caption);
            });
        }

        [Fact]
        public void ResultsAreExportedAsTextAndExcel()
        {
            DrawTests.Run(form =>
            {
                string name = DrawOne(form).Luckys[0].ShowName;
                // Earlier exports are deleted so each Single below finds only this run's file.
                Directory.CreateDirectory(results);
                foreach (string file in Directory.GetFiles(results, "中奖结果_*"))
                    File.Delete(file);
                form.ExportResult("txt", false);
                form.ExportResult("excel", false);
                string txt = File.ReadAllText(Directory.GetFiles(results, "中奖结果_*.txt").Single());
                // The text file has one header line (prize and item name), one line of place, tab
                // and winner, then a blank line.
                Assert.Equal("一等奖 笔记本电脑\r\n1\t" + name + "\r\n\r\n", txt);
                DataTable dt = ExcelIOHelper.Instance.Load03File(Directory.GetFiles(results, "中奖结果_*.xls").Single(), 1);
                Assert.Equal(new object[] { "一等奖", "1", name }, dt.Rows.Cast<DataRow>().Single().ItemArray.Take(3));
            });
        }

        [Fact]
        public void ExportWithAnEmptyResultLogSaysSoAndWritesNothing()
        {
            DrawTests.Run(form =>
            {
                // Nothing has been drawn, so the export has no results and must leave the folder's
                // file count unchanged.
                Directory.CreateDirectory(results);
                int files = Directory.GetFiles(results).Length;
                Answer(() => form.ExportResult("txt", false), Said);
                Assert.Equal(new[] { "尚未生成结果" }, said);
                Assert.Equal(files, Directory.GetFiles(results).Length);
            });
        }

        [Fact]
        public void DesignatedResultShowsTheChosenPrizeOnly()
        {
            DrawTests.Run(form =>
            {
                LuckyItem li = DrawOne(form);
                // Ctrl+F5 opens the prize dialog, and the result scene then shows only the chosen
                // prize's winners; SwitchFixResult hides it again.
                Answer(() => form.KeyEvent(new KeyEventArgs(Keys.Control | Keys.F5)), Pick("一等奖"));
                Assert.True(Global.schemaManager.IsShowResult);
                LuckyResult shown = Global.schemaManager.NewResultScene.mergeResult().Single();
                Assert.Equal(li.Luckys[0].ShowName, shown.LuckyMans.Single().ShowName);
                form.SwitchFixResult();
                Assert.False(Global.schemaManager.IsShowResult);
            });
        }

        /// <summary>
        /// Each results-scroll window opened from the console, also one opened after another was
        /// closed, switches between this prize's winners and all winners from its right-click menu.
        /// </summary>
        [Fact]
        public void ResultsScrollWindowSwitchesToAllResultsFromItsMenu()
        {
            DrawTests.Run(form =>
            {
                DrawOne(form);
                form.DoCmd("Controll");
                Form console = form.OwnedForms.OfType<ControllerForm>().Single();
                // Starting value; each pass toggles it twice and expects it back.
                bool all = Global.CurSchema.ResultArea.IsShowAllResults;
                // The second pass checks a window opened after the first one was closed.
                for (int i = 0; i < 2; i++)
                {
                    ((Button)console.Controls.Find("btnNewResultScreen", true)[0]).PerformClick();
                    ResultScrollForm screen = console.OwnedForms.OfType<ResultScrollForm>().Single();
                    // Calls the private click handler with the right button, which sets up the
                    // context menu read next.
                    typeof(ResultScrollForm).GetMethod("panelResult_MouseClick", BindingFlags.NonPublic | BindingFlags.Instance)
                        .Invoke(screen, new object[] { screen, new MouseEventArgs(MouseButtons.Right, 1, 0, 0, 0) });
                    ContextMenuStrip menu = (ContextMenuStrip)typeof(ResultScrollForm).GetField("cmsMenu", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(screen);
                    ToolStripItem showAll = menu.Items["tsmiShowAllResults"];
                    Assert.Equal("显示全部结果", showAll.Text);
                    Assert.True(showAll.Visible);
                    showAll.PerformClick();
                    Assert.Equal(!all, Global.CurSchema.ResultArea.IsShowAllResults);
                    showAll.PerformClick();
                    Assert.Equal(all, Global.CurSchema.ResultArea.IsShowAllResults);
                    menu.Items["close"].PerformClick();
                    // Waits for the window to be disposed, so the next pass's Single finds only
                    // the new one.
                    DrawTests.Pump(() => screen.IsDisposed);
                }
            });
        }

        /// <summary>
        /// Sets the settings password from the console, then opens a settings window with the
        /// password given: the right one opens it, a wrong one is refused.
        /// </summary>
        [Theory]
        [InlineData("12", true)]
        [InlineData("9", false)]
        public void SettingsPasswordIsSetThenChecked(string password, bool opens)
        {
            DrawTests.Run(form =>
            {
                form.DoCmd("Controll");
                Form console = form.OwnedForms.OfType<ControllerForm>().Single();
                Form settings = new Form();
                try
                {
                    // The password dialog is answered with 12, and a message box follows.
                    Answer(((Button)console.Controls.Find("btnSetPassword", true)[0]).PerformClick, Pick("12"), Said);
                    Assert.Equal("12", Obremex.CommonLib.App.Global.config.getValue("SettingPassword"));
                    // A wrong password also brings up a refusal message box, so that case needs
                    // one more step.
                    Answer(() => form.ShowForm(settings, true), opens ? new[] { Pick(password) } : new[] { Pick(password), Said });
                }
                finally
                {
                    // Cleared in finally, so other tests do not meet a settings password.
                    Obremex.CommonLib.App.Global.config.setValue("SettingPassword", "", true);
                }
                // The settings form is visible only when the right password was given.
                Assert.Equal(opens, settings.Visible);
                Assert.Equal(opens ? new string[0] : new[] { "密码不正确，请重新输入" }, said);
            });
        }
    }
}
