/*
 * Checks the program's business layer directly against its SQLite database: names, groups,
 * winners, settings, the draw log and shortcut keys. Every class in the "db" collection shares one
 * DbFixture, which connects the database once and sets the delay between presses to zero. xUnit
 * runs the tests of one collection one at a time, so a test can wipe the draw tables with
 * ClearDraw and refill them without racing another test. Tests that change a setting or a key
 * binding put it back at the end, because the draw tests read both.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Obremex.CommonLib.Util;
using Obremex.LuckyDraw;
using Obremex.LuckyDraw.Model;
using Obremex.LuckyDraw.UI;
using Xunit;

namespace LuckyDraw.Tests
{
    /// <summary>
    /// Connects the program's database beside the test runner, as Program.Main does.
    /// </summary>
    public class DbFixture
    {
        /// <summary>
        /// xUnit builds this once for the whole "db" collection, so the connection and loaded
        /// config are shared by DataTests, DesignTests and DrawTests alike.
        /// </summary>
        public DbFixture()
        {
            // Fails the whole collection at once if the database file can't be opened, rather than
            // letting each test fail on its first query.
            Assert.True(DBController.connect_db());
            Obremex.CommonLib.App.Global.config.loadConfig();
            // The tests step the draw faster than the 3 seconds a fresh copy waits between presses.
            BaseLib.BLL.Setting.set_setting("NextDelay", "0", "");
        }

        /// <summary>
        /// Empties only the four draw tables; the shortcut-key table and the settings are left
        /// alone, so the 11 key rows checked below survive every test.
        /// </summary>
        public static void ClearDraw()
        {
            SqlLiteHelper.Instance.executeNonQuery("delete from LuckyName");
            SqlLiteHelper.Instance.executeNonQuery("delete from NameGroup");
            SqlLiteHelper.Instance.executeNonQuery("delete from GoalMan");
            SqlLiteHelper.Instance.executeNonQuery("delete from Log");
        }

        /// <summary>
        /// Every name goes into group 1.
        /// </summary>
        public static void AddNames(params string[] names)
        {
            // The test below expects add to report true even for a name already present: adding 李四
            // twice still asserts true, yet leaves 3 names.
            foreach (string name in names)
                Assert.True(Obremex.LuckyDraw.BLL.LuckyName.add(new LuckyName() { ShowName = name, GroupId = 1 }));
        }
    }

    /// <summary>
    /// Ties the fixture to the collection name the test classes use in their Collection attributes.
    /// </summary>
    [CollectionDefinition("db")]
    public class DbCollection : ICollectionFixture<DbFixture>
    {
    }

    [Collection("db")]
    public class DataTests
    {
        [Fact]
        public void FreshDatabaseHasSevenTablesAndElevenShortcutKeys()
        {
            // The database lives in a database folder beside the test runner's executable, as
            // Application.StartupPath resolves it.
            string db = Path.Combine(Application.StartupPath, "database", "current.db");
            Assert.True(File.Exists(db));
            // Counts rows of sqlite_master with type 'table', so an added or dropped table fails
            // this test.
            Assert.Equal(7, SqlLiteHelper.Instance.get_count("sqlite_master", "type='table'"));
            Assert.Equal(11, SqlLiteHelper.Instance.get_count(ShortKey.TableName, ""));
            // Space, with no Ctrl, Shift or Alt, is expected to map to the SwitchScroll command.
            Assert.Equal("SwitchScroll", Obremex.LuckyDraw.BLL.ShortKey.query_by_keycode("Space", false, false, false).BizCode);
        }

        [Fact]
        public void NamesAreKeptOnceAndListedInPinYinOrder()
        {
            DbFixture.ClearDraw();
            DbFixture.AddNames("张三", "李四", "王五", "李四");
            // Four adds, one repeated, leave 3 distinct names.
            Assert.Equal(3, Obremex.LuckyDraw.BLL.LuckyName.get_all_count());

            // A batch keeps every name the database accepts and leaves out the repeated one.
            Assert.True(Obremex.LuckyDraw.BLL.LuckyName.batch_add(new List<LuckyName>
            {
                new LuckyName() { ShowName = "赵六", GroupId = 1 },
                new LuckyName() { ShowName = "张三", GroupId = 1 },
                new LuckyName() { ShowName = "阿七", GroupId = 1 },
            }));
            // Expected order is by pinyin of the first letter: 阿 (a), 李 (li), 王 (wang), 张 (zhang),
            // 赵 (zhao), not insertion order; 张三 appears once although the batch repeated it.
            List<LuckyName> names = Obremex.LuckyDraw.BLL.LuckyName.query(new ProgressInfo());
            Assert.Equal(new[] { "阿七", "李四", "王五", "张三", "赵六" }, names.Select(n => n.ShowName).ToArray());
        }

        [Fact]
        public void RandomQueryLeavesOutEarlierWinners()
        {
            DbFixture.ClearDraw();
            DbFixture.AddNames("甲", "乙", "丙");
            LuckyName won = Obremex.LuckyDraw.BLL.LuckyName.query("乙");
            // Records 乙 as a winner of status New, which the random query below must then skip.
            Obremex.LuckyDraw.BLL.Goal.batch_add(new List<Goal> { new Goal() { LuckyItemNumber = "一等奖", ShowName = won.ShowName, NameId = won.Id, Index = 1, Status = GoalStatus.New, Time = DateTime.Now } });

            // Repeated because the pick is random: one lucky run could miss 乙 by chance, ten runs
            // in a row make that unlikely.
            for (int i = 0; i < 10; i++)
            {
                // Asks for 3 of the 3 names but expects 2, as the earlier winner is left out.
                List<LuckyName> picked = Obremex.LuckyDraw.BLL.LuckyName.query_random(3, false, false);
                Assert.Equal(2, picked.Count);
                Assert.DoesNotContain(picked, n => n.ShowName == "乙");
            }
            // With the second flag true the earlier winner is offered again, so all 3 names come
            // back.
            Assert.Equal(3, Obremex.LuckyDraw.BLL.LuckyName.query_random(3, true, false).Count);
        }

        [Fact]
        public void GroupsAreAddedRenamedAndDeleted()
        {
            DbFixture.ClearDraw();
            // Round trip: add, find by name, rename, find by id, delete, and expect neither the
            // full list nor the id lookup to find it.
            Assert.True(Obremex.LuckyDraw.BLL.NameGroup.add_group(new NameGroup() { GroupName = "销售部" }));
            NameGroup group = Obremex.LuckyDraw.BLL.NameGroup.get_group("销售部");
            Assert.NotNull(group);
            group.GroupName = "市场部";
            Assert.True(Obremex.LuckyDraw.BLL.NameGroup.modify_group(group));
            Assert.Equal("市场部", Obremex.LuckyDraw.BLL.NameGroup.get_group(group.Id).GroupName);
            Assert.True(Obremex.LuckyDraw.BLL.NameGroup.delete_group(group));
            Assert.Empty(Obremex.LuckyDraw.BLL.NameGroup.get_group());
            Assert.Null(Obremex.LuckyDraw.BLL.NameGroup.get_group(group.Id));
        }

        [Fact]
        public void WinnersAreCancelledAppendedAndFilteredByStatus()
        {
            DbFixture.ClearDraw();
            DbFixture.AddNames("甲", "乙");
            var now = DateTime.Now;
            // 甲 is saved with status New and 乙 with status Prepare; NameId 1 and 2 assume
            // ClearDraw and the two adds give those ids.
            Obremex.LuckyDraw.BLL.Goal.batch_add(new List<Goal>
            {
                new Goal() { LuckyItemNumber = "一等奖", ShowName = "甲", NameId = 1, Index = 1, Status = GoalStatus.New, Time = now },
                new Goal() { LuckyItemNumber = "一等奖", ShowName = "乙", NameId = 2, Index = 2, Status = GoalStatus.Prepare, Time = now },
            });
            // The filter built from 10 is expected to match 甲 only, leaving out the Prepare row of
            // 乙.
            List<Goal> drawn = Obremex.LuckyDraw.BLL.Goal.query("一等奖", Goal.get_list_status(10), -1);
            Assert.Single(drawn);
            // Times are compared to the second, so a sub-second part lost on the way through the
            // database does not fail the test.
            Assert.Equal(now.ToString("yyyy-MM-dd HH:mm:ss"), drawn[0].Time.ToString("yyyy-MM-dd HH:mm:ss"));

            // Cancelling is expected to append a suffix to the shown name (甲 becomes 甲(已作废)) and
            // to move the row to the filter built from 3.
            Assert.True(Obremex.LuckyDraw.BLL.Goal.cancel(drawn[0]));
            Goal cancelled = Obremex.LuckyDraw.BLL.Goal.query("一等奖", Goal.get_list_status(3), -1).Single();
            Assert.Equal("甲(已作废)", cancelled.ShowName);

            // The Prepare row of 乙 stands in for the cancelled winner; after append it is expected
            // to take the cancelled row's Index 1 and leave no row under filter 3.
            Goal replacement = Obremex.LuckyDraw.BLL.Goal.query("一等奖", Goal.get_list_status(5), -1).Single();
            Assert.True(Obremex.LuckyDraw.BLL.Goal.append(replacement, cancelled));
            Goal appended = Obremex.LuckyDraw.BLL.Goal.query("一等奖", Goal.get_list_status(4), -1).Single();
            Assert.Equal(1, appended.Index);
            Assert.Empty(Obremex.LuckyDraw.BLL.Goal.query("一等奖", Goal.get_list_status(3), -1));
            // Filter 99 is expected to match both remaining rows.
            Assert.Equal(2, Obremex.LuckyDraw.BLL.Goal.query("一等奖", Goal.get_list_status(99), -1).Count);
        }

        [Fact]
        public void SettingsAreSetReadAndClearedByGroup()
        {
            // NextDelay sits in the empty group, Owner in group "test", so clearing "test" must
            // drop only Owner.
            BaseLib.BLL.Setting.set_setting("NextDelay", "2", "");
            BaseLib.BLL.Setting.set_setting("Owner", "it's me", "test");
            Assert.Equal("2", BaseLib.BLL.Setting.get_setting_value("NextDelay"));
            Assert.Equal("it's me", BaseLib.BLL.Setting.get_setting_value("Owner"));
            BaseLib.BLL.Setting.clear_group("test");
            Assert.True(string.IsNullOrEmpty(BaseLib.BLL.Setting.get_setting_value("Owner")));
            Assert.Equal("2", BaseLib.BLL.Setting.get_setting_value("NextDelay"));
            // Puts the delay back to 0; the draw tests press keys faster than any non-zero delay
            // allows.
            BaseLib.BLL.Setting.set_setting("NextDelay", "0", "");
        }

        [Fact]
        public void DrawLogIsAddedQueriedAndCleared()
        {
            DbFixture.ClearDraw();
            // Messages come back in the order they were added.
            Assert.True(Obremex.LuckyDraw.BLL.Log.batch_add(LogType.Result, new List<string> { "一等奖 抽中: 甲", "一等奖 抽中: 乙" }));
            List<Log> logs = Obremex.LuckyDraw.BLL.Log.query(LogType.Result);
            Assert.Equal(new[] { "一等奖 抽中: 甲", "一等奖 抽中: 乙" }, logs.Select(l => l.Message).ToArray());
            Assert.True(Obremex.LuckyDraw.BLL.Log.clear(LogType.Result));
            Assert.Empty(Obremex.LuckyDraw.BLL.Log.query(LogType.Result));
        }

        [Fact]
        public void ShortcutKeyIsRebound()
        {
            ShortKey sk = Obremex.LuckyDraw.BLL.ShortKey.query_by_bizcode("EndScroll");
            // Rebinds EndScroll from Return to Ctrl+E.
            sk.KeyCode = Keys.E;
            sk.Control = true;
            Assert.True(Obremex.LuckyDraw.BLL.ShortKey.update(sk));
            Assert.Equal("EndScroll", Obremex.LuckyDraw.BLL.ShortKey.query_by_keycode("E", true, false, false).BizCode);
            // Once moved, plain Return must match no command at all.
            Assert.Null(Obremex.LuckyDraw.BLL.ShortKey.query_by_keycode("Return", false, false, false));
            // Restores the Return binding, which the Enter test in DrawTests depends on; the
            // result of this update is not asserted.
            sk.KeyCode = Keys.Return;
            sk.Control = false;
            Obremex.LuckyDraw.BLL.ShortKey.update(sk);
        }
    }
}
