using System;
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

        private static void Key(MainForm form, Keys key)
        {
            form.KeyEvent(new KeyEventArgs(key));
            Application.DoEvents();
        }

        /// <summary>
        /// Space steps each prize through Start, Stop (then waits until the winners are saved) and
        /// Next, until the results screen.
        /// </summary>
        internal static void DrawAll(MainForm form)
        {
            Key(form, Keys.Space);
            foreach (LuckyItem li in Global.CurSchema.LuckyItems.ToList())
            {
                Assert.Same(li, Global.CurSchema.CurrentLuckyItem);
                Assert.Equal(LuckyRunStatus.Plan, li.Status);
                Key(form, Keys.Space);
                Assert.Equal(LuckyRunStatus.Running, li.Status);
                Key(form, Keys.Space);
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
                Assert.All(Global.CurSchema.LuckyItems, li => Assert.Equal(li.LuckyCount, Obremex.LuckyDraw.BLL.Goal.query(li.Title.Caption, Goal.get_list_status(10), -1).Count));
                var winners = Obremex.LuckyDraw.BLL.Goal.query_all().Where(g => g.Status == GoalStatus.New).Select(g => g.NameId).ToList();
                Assert.Equal(6, winners.Count);
                Assert.Equal(6, winners.Distinct().Count());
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
            Obremex.CommonLib.App.Global.config.setValue("LastSchema", "", true);
            string file = Path.Combine(Application.StartupPath, "Schema", "系统默认.xml");
            string sample = File.ReadAllText(Path.Combine(Application.StartupPath, "Schema", "Sample.xml"));
            File.WriteAllText(file, Regex.Replace(sample, "(LuckyCount=\"3\".*?)GroupCount=\"1\"", "$1GroupCount=\"2\""));
            try
            {
                Run(form =>
                {
                    Key(form, Keys.Space);
                    for (int round = 0; round < 3; round++)
                    {
                        LuckyItem li = Global.CurSchema.CurrentLuckyItem;
                        Key(form, Keys.Space);
                        Key(form, Keys.Space);
                        Pump(() => !li.IsGenerateResult && TaskManager.Instance.Action == TaskAction.None && !TaskManager.Instance.isSaving);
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
                    Assert.Equal(1, li.CurLuckyCount);
                    Key(form, Keys.Space);
                    Pump(() => li.Luckys.Count == 3 && !li.IsGenerateResult && TaskManager.Instance.Action == TaskAction.None && !TaskManager.Instance.isSaving);
                    var winners = Obremex.LuckyDraw.BLL.Goal.query_all().Where(g => g.Status == GoalStatus.New).Select(g => g.NameId).ToList();
                    Assert.Equal(6, winners.Distinct().Count());
                    Assert.Equal(3, Obremex.LuckyDraw.BLL.Goal.query("三等奖", Goal.get_list_status(10), -1).Count);
                    Cache cache = Newtonsoft.Json.JsonConvert.DeserializeObject<Cache>(File.ReadAllText(Global.Instance.ResultCacheFile));
                    Assert.Equal(3, cache.LuckyItems[2].Luckys.Count);
                }, false);
            }
            finally
            {
                File.Delete(file);
            }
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
                Key(form, Keys.Return);
                Assert.Equal(LuckyRunStatus.Stop, li.Status);
                Pump(() => li.Luckys.Count == li.LuckyCount && Global.schemaManager.Results.Count == 1 && !TaskManager.Instance.isSaving);
                Key(form, Keys.Space);
                Assert.NotSame(li, Global.CurSchema.CurrentLuckyItem);
            });
        }

        [Fact]
        public void WinnersAreSplitIntoGroupsAsPerGroupCountSays()
        {
            LuckyItem li = new LuckyItem() { LuckyCount = 8, GroupCount = 3 };
            li.Init();
            Assert.Equal(new[] { 3, 3, 2 }, li.Groups.ToArray());
        }
    }
}
