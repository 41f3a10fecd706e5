/*
 * Runs the draw window end to end on the test thread, pressing keys through MainForm.KeyEvent and
 * pumping Windows messages until each step's effect shows up. Run opens the window over seven
 * fresh names, or over what the last run left when fresh is false, and waits afterwards until the
 * background TaskManager is idle. WithScheme writes an edited copy of Sample.xml as the scheme a
 * first start loads, so one test can change a prize's attributes. Results are checked in the Goal
 * table, the draw log, result.cache and, for the results screen, in the pixels of an offscreen
 * Direct2D target.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using Obremex.LuckyDraw;
using Obremex.LuckyDraw.Model;
using Xunit;

namespace LuckyDraw.Tests
{
    /// <summary>
    /// The draw window as Program.Main opens it, over the sample scheme (prizes of 1, 2 and 3).
    /// </summary>
    [Collection("db")]
    public class DrawTests
    {
        /// <summary>
        /// Polls with DoEvents so the window's timers and posted messages run on this thread; done
        /// is checked once more at the end, so a timeout fails with "timed out" instead of hanging
        /// the run.
        /// </summary>
        internal static void Pump(Func<bool> done, int timeoutMs = 20000)
        {
            DateTime end = DateTime.Now.AddMilliseconds(timeoutMs);
            while (!done() && DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            Assert.True(done(), "timed out");
        }

        /// <summary>
        /// Opens the draw window over names 甲..庚, runs the job, then closes it as the user does.
        /// </summary>
        internal static void Run(Action<MainForm> job, bool fresh = true)
        {
            // A fresh start clears the draw tables and deletes result.cache so nothing is resumed;
            // fresh false keeps both, which the resume tests rely on.
            if (fresh)
            {
                DbFixture.ClearDraw();
                DbFixture.AddNames("甲", "乙", "丙", "丁", "戊", "己", "庚");
                File.Delete(Global.Instance.ResultCacheFile);
            }
            MainForm form = new MainForm();
            form.Show();
            try
            {
                // The scheme is loaded after Show, not in the constructor, so the job waits until
                // CurSchema is set.
                Pump(() => Global.CurSchema != null);
                job(form);
            }
            finally
            {
                // The worker takes the last step's cache update before the window stops it; taken
                // later, it would write this draw over the next test's fresh start.
                Pump(() => TaskManager.Instance.Action == TaskAction.None && !TaskManager.Instance.isSaving);
                form.Close();
            }
        }

        /// <summary>
        /// Runs the job over the sample scheme as edited, saved as the scheme a first start loads.
        /// </summary>
        internal static void WithScheme(Func<string, string> edit, Action job)
        {
            // An empty LastSchema makes the start load 系统默认.xml.
            Obremex.CommonLib.App.Global.config.setValue("LastSchema", "", true);
            string file = Path.Combine(Application.StartupPath, "Schema", "系统默认.xml");
            // edit receives the text of Sample.xml and returns the scheme text to write.
            File.WriteAllText(file, edit(File.ReadAllText(Path.Combine(Application.StartupPath, "Schema", "Sample.xml"))));
            try
            {
                job();
            }
            finally
            {
                // Removed in finally even when the job fails, so a broken scheme does not outlive
                // its test.
                File.Delete(file);
            }
        }

        /// <summary>
        /// Paints a frame as the window does, but lets a fault in the scheme's drawing through.
        /// </summary>
        internal static void Paint(MainForm form)
        {
            // EndDraw runs in finally, so a throw from Draw still closes the frame before it
            // reaches the test.
            Global.Controller.BeginDraw();
            try
            {
                Global.CurSchema.Draw(form.ClientSize.Width, form.ClientSize.Height);
            }
            finally
            {
                Global.Controller.EndDraw();
            }
        }

        private static void Key(MainForm form, Keys key)
        {
            form.KeyEvent(new KeyEventArgs(key));
            // Lets messages posted by the key's handler run before the next assertion.
            Application.DoEvents();
        }

        /// <summary>
        /// Space steps each prize through Start, Stop (then waits until the winners are saved) and
        /// Next, until the results screen.
        /// </summary>
        internal static void DrawAll(MainForm form)
        {
            // At start no prize is current; this first Space makes the first prize current, in
            // Plan.
            Key(form, Keys.Space);
            // ToList takes a copy of the prize list before the loop.
            foreach (LuckyItem li in Global.CurSchema.LuckyItems.ToList())
            {
                Assert.Same(li, Global.CurSchema.CurrentLuckyItem);
                Assert.Equal(LuckyRunStatus.Plan, li.Status);
                Key(form, Keys.Space);
                Assert.Equal(LuckyRunStatus.Running, li.Status);
                Key(form, Keys.Space);
                // Waits for every winner of the prize, its entry in Results and an idle worker, so
                // Next does not race the save.
                Pump(() => li.Luckys.Count == li.LuckyCount && Global.schemaManager.Results.Any(r => r.LuckyItem == li)
                    && TaskManager.Instance.Action == TaskAction.None && !TaskManager.Instance.isSaving);
                Key(form, Keys.Next);
            }
        }

        [Fact]
        public void StartShowsTheSchemeAndPaintsAFrame()
        {
            Run(form =>
            {
                Assert.Same(form, Global.Instance.mainForm);
                Assert.Equal("年会抽奖", Global.CurSchema.Title.Caption);
                Assert.Equal(3, Global.CurSchema.LuckyItems.Count);
                Assert.Null(Global.CurSchema.CurrentLuckyItem);
                form.DrawFrame();
            });
        }

        [Fact]
        public void WholeDrawSavesEachWinnerOnceWithLogAndCacheThenResumes()
        {
            Run(form =>
            {
                DrawAll(form);
                Assert.True(Global.schemaManager.IsShowResult);
                // The sample gives 1 + 2 + 3 = 6 places; each prize's place count must match its
                // rows in filter 10.
                Assert.All(Global.CurSchema.LuckyItems, li => Assert.Equal(li.LuckyCount, Obremex.LuckyDraw.BLL.Goal.query(li.Title.Caption, Goal.get_list_status(10), -1).Count));
                var winners = Obremex.LuckyDraw.BLL.Goal.query_all().Where(g => g.Status == GoalStatus.New).Select(g => g.NameId).ToList();
                Assert.Equal(6, winners.Count);
                // Six distinct NameIds out of seven names: no one wins twice.
                Assert.Equal(6, winners.Distinct().Count());
                // One Result log line for each winner.
                Assert.Equal(6, Obremex.LuckyDraw.BLL.Log.query(LogType.Result).Count);
                Assert.True(File.Exists(Global.Instance.ResultCacheFile));
            });
            // A second start reads result.cache and brings the finished prizes back.
            Run(form =>
            {
                Assert.True(Global.schemaManager.IsShowResult);
                Assert.Equal(3, Global.schemaManager.Results.Count);
                Assert.All(Global.CurSchema.LuckyItems, li => Assert.Equal(li.LuckyCount, li.Luckys.Count));
            }, false);
        }

        [Fact]
        public void AGroupPrizeResumesAtTheRoundWhereTheDrawStopped()
        {
            // The last prize, 三等奖 (3 places), is drawn in 2 rounds: 2 names, then 1.
            WithScheme(sample => Regex.Replace(sample, "(LuckyCount=\"3\".*?)GroupCount=\"1\"", "$1GroupCount=\"2\""), () =>
            {
                Run(form =>
                {
                    Key(form, Keys.Space);
                    // Three rounds: prize one, prize two, then the first round of prize three,
                    // which draws 2 names.
                    for (int round = 0; round < 3; round++)
                    {
                        LuckyItem li = Global.CurSchema.CurrentLuckyItem;
                        Key(form, Keys.Space);
                        Key(form, Keys.Space);
                        Pump(() => !li.IsGenerateResult && TaskManager.Instance.Action == TaskAction.None && !TaskManager.Instance.isSaving);
                        // No Next after the third round, so the draw stops with prize three on 2
                        // of its 3 places.
                        if (round < 2)
                            Key(form, Keys.Next);
                    }
                    Assert.Equal(2, Global.CurSchema.LuckyItems[2].Luckys.Count);
                });
                // A restart reads result.cache: the prize waits at its second round.
                Run(form =>
                {
                    LuckyItem li = Global.CurSchema.CurrentLuckyItem;
                    Assert.Same(Global.CurSchema.LuckyItems[2], li);
                    Assert.Equal(2, li.Luckys.Count);
                    Assert.Equal(3, Global.schemaManager.Results.Count);
                    Key(form, Keys.Space);
                    Assert.Equal(LuckyRunStatus.Running, li.Status);
                    // One place is left in the prize's second round.
                    Assert.Equal(1, li.CurLuckyCount);
                    Key(form, Keys.Space);
                    Pump(() => li.Luckys.Count == 3 && !li.IsGenerateResult && TaskManager.Instance.Action == TaskAction.None && !TaskManager.Instance.isSaving);
                    var winners = Obremex.LuckyDraw.BLL.Goal.query_all().Where(g => g.Status == GoalStatus.New).Select(g => g.NameId).ToList();
                    // The name drawn after the restart must differ from the five chosen before it.
                    Assert.Equal(6, winners.Distinct().Count());
                    Assert.Equal(3, Obremex.LuckyDraw.BLL.Goal.query("三等奖", Goal.get_list_status(10), -1).Count);
                    // The cache is a JSON file of Cache; after the last round it must hold all 3
                    // winners of prize three.
                    Cache cache = Newtonsoft.Json.JsonConvert.DeserializeObject<Cache>(File.ReadAllText(Global.Instance.ResultCacheFile));
                    Assert.Equal(3, cache.LuckyItems[2].Luckys.Count);
                }, false);
            });
        }

        [Fact]
        public void EnterStopsTheScrollAndNextDelayRefusesAQuickPress()
        {
            Run(form =>
            {
                Key(form, Keys.Space);
                LuckyItem li = Global.CurSchema.CurrentLuckyItem;
                // A fresh copy, with no delay saved, waits 3 seconds between two presses.
                BaseLib.BLL.Setting.set_setting("NextDelay", "", "");
                Key(form, Keys.Space);
                Assert.Equal(LuckyRunStatus.Plan, li.Status);
                BaseLib.BLL.Setting.set_setting("NextDelay", "0", "");
                Key(form, Keys.Space);
                Assert.Equal(LuckyRunStatus.Running, li.Status);
                // Return is bound to EndScroll, which stops the scroll just as a second Space
                // would.
                Key(form, Keys.Return);
                Assert.Equal(LuckyRunStatus.Stop, li.Status);
                Pump(() => li.Luckys.Count == li.LuckyCount && Global.schemaManager.Results.Count == 1 && !TaskManager.Instance.isSaving);
                // With the winners saved, Space moves on to the next prize.
                Key(form, Keys.Space);
                Assert.NotSame(li, Global.CurSchema.CurrentLuckyItem);
            });
        }

        /// <summary>
        /// 一等奖 keeps two letters in suspense (checked against the first name, a long one); key C
        /// reveals the winner's letters, also those of a winner whose name is shorter.
        /// </summary>
        [Fact]
        public void SuspenseRevealsTheLettersOfAShortWinnersName()
        {
            // Replaces only the first match, which is expected to be 一等奖, the first prize of the
            // sample.
            WithScheme(sample => new Regex("XuanNianType=\"0\" XNShowOrder=\"ASC\" XuanNianCount=\"0\"").Replace(sample, "XuanNianType=\"1\" XNShowOrder=\"ASC\" XuanNianCount=\"2\"", 1), () =>
            {
                // Sets its own names and clears the cache itself, then calls Run with fresh false
                // so those names stay.
                DbFixture.ClearDraw();
                DbFixture.AddNames("欧阳修文", "甲", "乙", "丙", "丁", "戊", "己");
                File.Delete(Global.Instance.ResultCacheFile);
                Run(form =>
                {
                    Key(form, Keys.Space);
                    LuckyItem li = Global.CurSchema.CurrentLuckyItem;
                    // The one winner waiting under filter 5 is renamed to 庚, a name shorter than
                    // 欧阳修文, before the scroll is stopped.
                    Goal winner = Obremex.LuckyDraw.BLL.Goal.query("一等奖", Goal.get_list_status(5), -1).Single();
                    winner.ShowName = "庚";
                    Obremex.LuckyDraw.BLL.Goal.update(winner);
                    Key(form, Keys.Space);
                    Key(form, Keys.C);
                    Key(form, Keys.C);
                    // Each C press is expected to advance cur_xn_index; two presses bring it to 3.
                    Assert.Equal(3, li.cur_xn_index);
                    Pump(() => li.GetShowNames().Count > 0);
                    // Paints through the helper so any exception from drawing the shortened name
                    // fails the test.
                    Paint(form);
                }, false);
            });
        }

        /// <summary>
        /// The results screen draws a prize in pictures row under row, each picture SpaceName/2
        /// below its row's top, and a prize of no columns on one row.
        /// </summary>
        [Fact]
        public void ResultsScreenDrawsPictureRowsInPlaceAndAPrizeOfNoColumns()
        {
            Run(form =>
            {
                // Clears the names Run added, so the ids below belong to pictured names only.
                DbFixture.ClearDraw();
                string folder = Path.Combine(Application.StartupPath, "NameImages");
                Directory.CreateDirectory(folder);
                using (Bitmap red = new Bitmap(40, 40))
                {
                    using (Graphics g = Graphics.FromImage(red))
                        g.Clear(Color.Red);
                    red.Save(Path.Combine(folder, "red.png"));
                }
                List<Goal> goals = new List<Goal>();
                foreach (string name in new[] { "甲", "乙", "丙", "丁", "戊" })
                {
                    // Every name shares the same 40 x 40 red picture saved above.
                    Obremex.LuckyDraw.BLL.LuckyName.add(new LuckyName() { ShowName = name, GroupId = 1, PictureName = "red.png", PicturePath = "red.png" });
                    // 甲 to 丁 win 一等奖 and 戊 wins 二等奖; Index counts from 1 to 5.
                    goals.Add(new Goal() { LuckyItemNumber = name == "戊" ? "二等奖" : "一等奖", ShowName = name, NameId = Obremex.LuckyDraw.BLL.LuckyName.query(name).Id, Index = goals.Count + 1, Status = GoalStatus.New, Time = DateTime.Now });
                }
                Obremex.LuckyDraw.BLL.Goal.batch_add(goals);
                // Four pictures in 2 columns make 2 rows.
                LuckyItem pictures = new LuckyItem() { Type = "Picture", LuckyCount = 4, GroupCount = 1, ColumnCount = 2 };
                pictures.Title.Caption = "一等奖";
                LuckyItem noColumns = new LuckyItem() { Type = "Text", LuckyCount = 1, GroupCount = 1, ColumnCount = 0 };
                noColumns.Title.Caption = "二等奖";
                // Edits a clone, not the result area of CurSchema.
                NewResultScene scene = new NewResultScene() { resultArea = Global.CurSchema.ResultArea.Clone() };
                scene.resultArea.IsShowCaption = false;
                scene.resultArea.PictureHeight = 40;
                scene.resultArea.SpaceName = 10;
                // The scene draws the last result first.
                scene.ShowResults.Add(new LuckyResult() { LuckyItem = noColumns });
                scene.ShowResults.Add(new LuckyResult() { LuckyItem = pictures });

                int width = scene.resultArea.Layout.RectOccupy.Width;
                // Draws into an offscreen bitmap as wide as the result area and 300 high, so
                // pixels can be read back after EndDraw.
                using (var wic = new SharpDX.WIC.Bitmap(new SharpDX.WIC.ImagingFactory(), width, 300, SharpDX.WIC.PixelFormat.Format32bppPBGRA, SharpDX.WIC.BitmapCreateCacheOption.CacheOnLoad))
                using (var rt = new SharpDX.Direct2D1.WicRenderTarget(new SharpDX.Direct2D1.Factory(), wic, new SharpDX.Direct2D1.RenderTargetProperties()))
                {
                    rt.BeginDraw();
                    scene.draw(rt, new SharpDX.DirectWrite.Factory(), Global.Controller);
                    rt.EndDraw();
                    // Rows are 40 + 10 high: the second row's pictures stand at 55-95.
                    int x = width / 4;
                    Assert.Equal(Color.Red.ToArgb(), wic.Image.GetPixel(x, 7).ToArgb());
                    Assert.Equal(Color.Red.ToArgb(), wic.Image.GetPixel(x, 57).ToArgb());
                    // At y = 97 the second row has ended, so the pixel must not be red.
                    Assert.NotEqual(Color.Red.ToArgb(), wic.Image.GetPixel(x, 97).ToArgb());
                }
            });
        }

        [Fact]
        public void WinnersAreSplitIntoGroupsAsPerGroupCountSays()
        {
            // 8 places in 3 rounds: the first rounds take the rounded-up share, 3 and 3, and the
            // last takes the remaining 2.
            LuckyItem li = new LuckyItem() { LuckyCount = 8, GroupCount = 3 };
            li.Init();
            Assert.Equal(new[] { 3, 3, 2 }, li.Groups.ToArray());
        }
    }
}
