/*
 * Tests the name-list imports and export against the database and against files written beside the
 * executable. Sheet writes a spreadsheet from string rows, and Names reads a group's names back
 * sorted, so the tests compare fixed arrays whatever order the database returns. Most tests start
 * by clearing the draw data through DbFixture. The collection attribute keeps these tests from
 * running in parallel with the other classes of the "db" collection. MessageBoxCloser answers the
 * message boxes a load raises while a message loop runs, and counts each box it closes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Obremex.CommonLib.Util;
using Obremex.LuckyDraw;
using Obremex.LuckyDraw.Model;
using Xunit;

namespace LuckyDraw.Tests
{
    /// <summary>
    /// The name-list imports and export as the name-list window runs them.
    /// </summary>
    [Collection("db")]
    public class NameTests
    {
        /// <summary>
        /// The column count comes from the first row, so rows needs at least one row and no later
        /// row may be longer. The extension picks the format: .xlsx goes through Save07File and any
        /// other extension through Save03File.
        /// </summary>
        private static string Sheet(string file, params string[][] rows)
        {
            string path = Path.Combine(Application.StartupPath, file);
            DataTable dt = new DataTable();
            for (int i = 0; i < rows[0].Length; i++)
                dt.Columns.Add("列" + i);
            foreach (string[] row in rows)
                dt.Rows.Add(row);
            if (path.EndsWith(".xlsx"))
                Assert.True(ExcelIOHelper.Instance.Save07File(path, dt));
            else
                Assert.True(ExcelIOHelper.Instance.Save03File(path, dt));
            return path;
        }

        private static string[] Names(int groupId)
        {
            return NameManager.LoadNamesFromDB(groupId).Select(n => n.ShowName).OrderBy(n => n).ToArray();
        }

        [Fact]
        public void ExcelListsAreImportedIntoAGroupOrByTheirFirstColumn()
        {
            DbFixture.ClearDraw();
            Obremex.LuckyDraw.BLL.NameGroup.add_group(new NameGroup() { GroupName = "行政部" });
            int office = Obremex.LuckyDraw.BLL.NameGroup.get_group("行政部").Id;
            Assert.True(NameManager.ImportExcelNamesToDB(Sheet("names.xls", new[] { "甲" }, new[] { "乙" }), office));
            Assert.Equal(new[] { "乙", "甲" }, Names(office));

            // Each row is a group followed by a name: 销售部 gets 丙 and 戊, and 市场部 gets 丁.
            string byGroup = Sheet("groups.xlsx", new[] { "销售部", "丙" }, new[] { "市场部", "丁" }, new[] { "销售部", "戊" });
            // With -99 as the group id for both the load and the save, the assertions expect each
            // name's group to come from its first column, and the lookups below find both groups
            // by name.
            Assert.True(NameManager.SaveNamesToDB(NameManager.LoadNamesFromExcel(byGroup, -99), -99));
            NameGroup sales = Obremex.LuckyDraw.BLL.NameGroup.get_group("销售部");
            Assert.Equal(new[] { "丙", "戊" }, Names(sales.Id));
            Assert.Equal(new[] { "丁" }, Names(Obremex.LuckyDraw.BLL.NameGroup.get_group("市场部").Id));
            // The two names from the first import plus the three here make five.
            Assert.Equal(5, Obremex.LuckyDraw.BLL.LuckyName.get_all_count());
        }

        [Fact]
        public void AListThatCannotBeReadLeavesTheGroupAsItWas()
        {
            DbFixture.ClearDraw();
            DbFixture.AddNames("甲", "乙");
            string path = Path.Combine(Application.StartupPath, "broken.xls");
            // The file is plain text under an .xls name, so the import cannot read it.
            File.WriteAllText(path, "not a spreadsheet");
            Assert.False(NameManager.ImportExcelNamesToDB(path, 1));
            // The two names added before the failed import are still in the group.
            Assert.Equal(2, NameManager.LoadNamesFromDB(1).Count);
        }

        [Fact]
        public void TxtListLeavesOutARepeatedName()
        {
            DbFixture.ClearDraw();
            string path = Path.Combine(Application.StartupPath, "names.txt");
            // 甲 appears twice; the second 甲 goes to repeat, and the kept names stay in file order.
            File.WriteAllText(path, "甲\r\n乙\r\n甲\r\n", Encoding.UTF8);
            List<LuckyName> repeat;
            List<LuckyName> names = NameManager.LoadNamesFromTxtFile(path, out repeat, new Obremex.LuckyDraw.UI.ProgressInfo(), 1);
            Assert.Equal(new[] { "甲", "乙" }, names.Select(n => n.ShowName).ToArray());
            Assert.Single(repeat);
        }

        [Fact]
        public void TheTrialMessageOfAnImportBehindTheWaitDialogTakesItsAnswer()
        {
            string path = Path.Combine(Application.StartupPath, "many.txt");
            // 35 lines is more than the 30 names the assertions expect a trial to read, so the
            // load raises its trial message.
            File.WriteAllLines(path, Enumerable.Range(1, 35).Select(i => "名字" + i));
            List<LuckyName> repeat;
            Obremex.LuckyDraw.UI.WaitForm wait = new Obremex.LuckyDraw.UI.WaitForm();
            wait.Begin(form => NameManager.LoadNamesFromTxtFile(path, out repeat, form.progress, 1));
            // The dialog may show late, as on a busy machine; the reader must wait for it.
            System.Threading.Thread.Sleep(500);
            // The closer's timer ticks only while ShowDialog pumps messages, which is when the
            // job's message box can be answered.
            using (MessageBoxCloser closer = MessageBoxCloser.Start())
            {
                wait.ShowDialog();
                // Exactly one box was closed, and it was enabled, so it could take its answer
                // instead of sitting blocked behind the wait dialog.
                Assert.Equal(1, closer.Closed);
                Assert.Equal(0, closer.Disabled);
            }
            // The job's returned list is read from OutputParam: 30 of the 35 names.
            Assert.Equal(30, ((List<LuckyName>)wait.OutputParam).Count);
        }

        [Fact]
        public void ExportedListReadsBack()
        {
            DbFixture.ClearDraw();
            DbFixture.AddNames("甲", "乙", "丙");
            string path = Path.Combine(Application.StartupPath, "export.xlsx");
            Assert.True(new SchemaManager(new UIManager()).SaveNamesForFile(path, NameManager.LoadNamesFromDB()));
            Assert.Equal(new[] { "丙", "乙", "甲" }, NameManager.LoadNamesFromExcel(path, 1).Select(n => n.ShowName).OrderBy(n => n).ToArray());
        }

        [Fact]
        public void ATrialReadsThirtyNamesAndAnEmptyFileNone()
        {
            DbFixture.ClearDraw();
            string[][] rows = Enumerable.Range(1, 35).Select(i => new[] { "名字" + i }).ToArray();
            string path = Sheet("many.xls", rows);
            // The closer closes the trial message this load shows, so the call can return.
            using (MessageBoxCloser.Start())
                Assert.Equal(30, NameManager.LoadNamesFromExcel(path, 1).Count);

            string empty = Path.Combine(Application.StartupPath, "empty.txt");
            File.WriteAllText(empty, "");
            List<LuckyName> repeat;
            // The progress argument is null here; an empty file yields an empty list.
            Assert.Empty(NameManager.LoadNamesFromTxtFile(empty, out repeat, null, 1));
        }
    }

    /// <summary>
    /// Answers the message boxes a job shows, as the user would, so the test can go on.
    /// </summary>
    public class MessageBoxCloser : IDisposable
    {
        /// <summary>
        /// This is a WinForms timer, so Tick runs only while a message loop on its thread is
        /// pumping.
        /// </summary>
        private readonly Timer timer = new Timer() { Interval = 200 };
        /// <summary>
        /// Tests read these counters after the job: Closed counts boxes closed, and Disabled counts
        /// those found disabled.
        /// </summary>
        public int Closed;
        public int Disabled;

        public static MessageBoxCloser Start()
        {
            MessageBoxCloser closer = new MessageBoxCloser();
            closer.timer.Tick += (s, e) =>
            {
                // The forms are copied to a list first, because closing a form changes OpenForms
                // during the loop.
                foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (form.GetType().Name.Contains("MessageBox"))
                    {
                        // A box that takes no input is one the user could not answer.
                        if (!form.Enabled)
                        {
                            closer.Disabled++;
                            // The box is counted, then re-enabled before Close, so a test sees it
                            // through Disabled but the box is still closed.
                            form.Enabled = true;
                        }
                        form.Close();
                        closer.Closed++;
                    }
                }
            };
            closer.timer.Start();
            return closer;
        }

        public void Dispose()
        {
            timer.Stop();
        }
    }
}
