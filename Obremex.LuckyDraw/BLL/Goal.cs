/*
 * Stores and reads draw results (Goal rows) in a SQLite table through SqlLiteHelper.Instance,
 * converting each result row to a Model.Goal. Every statement is built as text with string.Format,
 * and caller strings go through replace_keword_for_string before being quoted. Reads funnel
 * through query_by_sql or query_first and then hash2model. Status is kept as the enum's name,
 * which lets queries filter with literals such as 'New' and 'Confirm'. Prepare rows are left out
 * of query_all and get_last_index. All members are static and share no state apart from the helper
 * singleton.
 */
using System.Collections.Generic;
using System.Collections;
using Obremex.LuckyDraw.Model;
using Obremex.CommonLib.Util;
using System;

namespace Obremex.LuckyDraw.BLL
{
    public class Goal
    {
        #region 数据转换
        /// <summary>
        /// Returns null for a null row, which lets get_last_index and get_last_batch detect an
        /// empty result. The keys Id, LuckyItemNumber, ShowName, BatchId, Index, NameId and Status
        /// must be present, or ToString on a missing entry throws. Time and IsAllowRepeat are
        /// optional and keep the model's defaults when absent.
        /// </summary>
        protected static Model.Goal hash2model(Hashtable hash)
        {
            if (hash == null)
            {
                return null;
            }
            Model.Goal result = new Model.Goal();
            result.Id = int.Parse(hash["Id"].ToString());
            result.LuckyItemNumber = hash["LuckyItemNumber"].ToString();
            result.ShowName = hash["ShowName"].ToString();
            result.BatchId = int.Parse(hash["BatchId"].ToString());
            result.Index = int.Parse(hash["Index"].ToString());
            result.NameId = int.Parse(hash["NameId"].ToString());
            if (hash["Time"] != null)
            {
                // This is a direct cast, so the helper must return Time as a DateTime and not as
                // text.
                result.Time = (DateTime)hash["Time"];
            }
            // Status is written as the enum name by sql_add and sql_update and parsed back
            // ignoring case, so "confirm" and "Confirm" both give GoalStatus.Confirm.
            result.Status = (GoalStatus)Enum.Parse(typeof(GoalStatus), hash["Status"].ToString(), true);
            if (hash["IsAllowRepeat"] != null)
            {
                result.IsAllowRepeat = int.Parse(hash["IsAllowRepeat"].ToString());
            }
            return result;
        }

        //根据sql语句查询满足条件的Goal列表
        public static List<Model.Goal> query_by_sql(string sql)
        {
            // Each row maps through hash2model in query order. No rows yields an empty list, not
            // null.
            List<Hashtable> items = SqlLiteHelper.Instance.query(sql);
            List<Model.Goal> result = new List<Model.Goal>();
            foreach (Hashtable row in items)
            {
                Model.Goal model = hash2model(row);
                result.Add(model);
            }
            return result;
        }
        #endregion

        #region sql语句
        /// <summary>
        /// Works as an upsert builder: a positive Id means the row already exists, so the update
        /// statement is returned instead. Id is left out of the insert so the table assigns it.
        /// Time is written as "yyyy-MM-dd HH:mm:ss" text and Status as the enum name, the same
        /// forms that the status filters in this class compare against.
        /// </summary>
        public static string sql_add(Model.Goal model)
        {
            if (model.Id > 0)
            {
                return sql_update(model);
            }
            string tempShowName = SqlLiteHelper.Instance.replace_keword_for_string(model.ShowName);
            return string.Format("insert into {0} (LuckyItemNumber, BatchId, [Index], ShowName, NameId, Time, Status, IsAllowRepeat) "
                + "values ('{1}', {2}, {3}, '{4}', {5}, '{6}', '{7}', {8})",
                Model.Goal.TableName,
                SqlLiteHelper.Instance.replace_keword_for_string(model.LuckyItemNumber),
                model.BatchId,
                model.Index,
                tempShowName,
                model.NameId,
                TimeHelper.ToString(model.Time, "yyyy-MM-dd HH:mm:ss"),
                model.Status.ToString(),
                model.IsAllowRepeat);
        }

        public static string sql_update(Model.Goal model)
        {
            string tempShowName = SqlLiteHelper.Instance.replace_keword_for_string(model.ShowName);
            // The row is matched on Id. Every other column is rewritten except LuckyItemNumber,
            // which keeps its stored value.
            return string.Format("update {0} set BatchId={2}, [Index]={3}, ShowName='{4}', NameId={5}, Time='{6}', Status='{7}', IsAllowRepeat={8} where Id={1}",
                Model.Goal.TableName,
                model.Id,
                model.BatchId,
                model.Index,
                tempShowName,
                model.NameId,
                TimeHelper.ToString(model.Time, "yyyy-MM-dd HH:mm:ss"),
                model.Status.ToString(),
                model.IsAllowRepeat);
        }
        #endregion

        #region 单项执行Add，Delete，Update等
        //添中奖项
        public static bool add(Model.Goal model, bool isAllowRepeat)
        {
            string sql = "";
            // When repeats are barred and the NameId already has a row, nothing is inserted but
            // true is still returned, so the caller sees success either way.
            if (!isAllowRepeat && IsExistRepeat(model.NameId))
            {//不允许重复
                return true;
            }
            sql = sql_add(model);
            return SqlLiteHelper.Instance.executeNonQuery(sql);
        }

        //判断指定的人是否有重复项
        public static bool IsExistRepeat(int nameId)
        {
            // Matches any row for that NameId, whatever its LuckyItemNumber or Status, including
            // Prepare and Cancel rows.
            string sql = string.Format("select * from {0} where NameId={1} limit 1", Model.Goal.TableName, nameId);
            if (SqlLiteHelper.Instance.hasRecord(sql))
            {
                return true;
            }
            return false;
        }

        //批量增加
        public static bool batch_add(List<Model.Goal> models)
        {
            List<string> items = new List<string>();
            foreach (Model.Goal model in models)
            {
                // Models with a positive Id become updates through sql_add, so one batch can mix
                // inserts and updates. Unlike add, no repeat check is made here.
                string sql = sql_add(model);
                items.Add(sql);
            }
            return SqlLiteHelper.Instance.batchInsert(items);
        }

        //清除所有中奖项
        public static bool clear()
        {
            string sql = string.Format("delete from {0}", Model.Goal.TableName);
            return SqlLiteHelper.Instance.executeNonQuery(sql);
        }

        //清除指定抽奖项的预备中奖项
        public static bool clear_prepare(string LIName)
        {
            // Only Prepare rows of this LuckyItemNumber are removed. Rows in any other status, and
            // Prepare rows of other items, stay.
            string sql = string.Format("delete from {0} where Status='{1}' and LuckyItemNumber='{2}'", Model.Goal.TableName, GoalStatus.Prepare.ToString(), SqlLiteHelper.Instance.replace_keword_for_string(LIName));
            return SqlLiteHelper.Instance.executeNonQuery(sql);
        }

        //更新
        public static bool update(Model.Goal model)
        {
            string sql = sql_update(model);
            return SqlLiteHelper.Instance.executeNonQuery(sql);
        }

        //删除
        public static bool delete(int id)
        {
            string sql = string.Format("delete from {0} where Id={1}", Model.Goal.TableName, id);
            return SqlLiteHelper.Instance.executeNonQuery(sql);
        }

        //指定作废
        public static bool cancel(Model.Goal goal)
        {
            // This changes the caller's object as well as the row. Cancelling the same object
            // twice appends the "(已作废)" suffix twice.
            goal.Status = GoalStatus.Cancel;
            goal.ShowName = goal.ShowName + "(已作废)";
            string sql = sql_update(goal);
            return SqlLiteHelper.Instance.executeNonQuery(sql);
        }

        //增加
        public static bool append(Model.Goal model, Model.Goal cancel)
        {
            // The replacement takes over the cancelled goal's Index, so it holds the same position
            // in the Index ordering. The cancelled row then moves on to Deleted. Both updates are
            // passed to batch_execute together rather than run one by one.
            model.Status = GoalStatus.Append;
            model.Index = cancel.Index;
            List<string> items = new List<string>();
            string sql = sql_update(model);
            items.Add(sql);

            cancel.Status = GoalStatus.Deleted;
            sql = sql_update(cancel);
            items.Add(sql);

            //批量执行
            return SqlLiteHelper.Instance.batch_execute(items);
        }
        #endregion

        #region 数据查询
        //判断是否已存在Goal数据
        public static bool hasGoal()
        {
            // An empty condition string makes get_count count every row in the table.
            return SqlLiteHelper.Instance.get_count(Model.Goal.TableName, "") > 0;
        }

        //判断是否已存在Goal数据
        public static bool hasGoal(string LuckyItemNumber)
        {
            string sql = string.Format("select * from {0} where LuckyItemNumber='{1}'", Model.Goal.TableName, SqlLiteHelper.Instance.replace_keword_for_string(LuckyItemNumber));
            return SqlLiteHelper.Instance.query_first(sql) != null;
        }

        //确认抽奖
        public static bool confirm(string LuckyItemNumber)
        {
            // Only New rows of this item move to Confirm. Rows already in any other status are
            // untouched.
            string sql = string.Format("update {0} set Status='Confirm' where LuckyItemNumber='{1}' and Status='New' ", Model.Goal.TableName, SqlLiteHelper.Instance.replace_keword_for_string(LuckyItemNumber));
            return SqlLiteHelper.Instance.executeNonQuery(sql);
        }

        //最新记录
        public static List<Model.Goal> query(string LuckyItemNumber, int lastCount)
        {
            // Status is sorted as text first, then newest Time first, and lastCount caps the
            // number of rows.
            string sql = string.Format("select * from {0} where LuckyItemNumber='{1}' order by Status, Time desc limit {2}", Model.Goal.TableName, SqlLiteHelper.Instance.replace_keword_for_string(LuckyItemNumber), lastCount);
            return query_by_sql(sql);
        }

        //按类型获取记录
        public static List<Model.Goal> query(string LuckyItemNumber, List<GoalStatus> listStatus, int count = -1)
        {
            string sql = string.Format("select * from {0}", Model.Goal.TableName);

            // "1=1" lets every later filter start with " and" whether or not an earlier one was
            // added.
            string sql_where = " where 1=1 ";
            if (!string.IsNullOrEmpty(LuckyItemNumber))
            {
                sql_where += string.Format(" and LuckyItemNumber='{0}'", SqlLiteHelper.Instance.replace_keword_for_string(LuckyItemNumber));
            }

            if (listStatus.Count > 0)
            {
                // "1<>1" is false, so it lets each status be appended with " or". For example,
                // [New, Confirm] gives " and (1<>1 or Status='New' or Status='Confirm')".
                // listStatus must not be null. An empty list adds no status filter at all, so
                // every status matches.
                string sql_status = "1<>1";
                foreach (GoalStatus status in listStatus)
                {
                    sql_status += string.Format(" or Status='{0}'", status.ToString());
                }
                sql_where += string.Format(" and ({0})", sql_status);
            }

            sql += sql_where + " order by LuckyItemNumber, [Index]";
            // A count of zero or less, including the default -1, means no limit.
            if (count > 0)
            {
                sql += string.Format(" limit {0}", count);
            }
            return query_by_sql(sql);
        }

        //获取所有记录
        public static List<Model.Goal> query_all()
        {
            string sql = string.Format("select * from {0} where Status != '{1}'", Model.Goal.TableName, GoalStatus.Prepare.ToString()) + " order by Time, [Index]";
            return query_by_sql(sql);
        }

        //获取中奖项按状态分组后的个数
        public static int get_goal_count(string LuckyItemNumber, List<GoalStatus> listStatus)
        {
            // This builds the same filter as the status query above but without the "where"
            // keyword, because get_count takes only the condition. An empty LuckyItemNumber counts
            // across all items.
            string sql_where = " 1=1 ";
            if (!string.IsNullOrEmpty(LuckyItemNumber))
            {
                sql_where += string.Format(" and LuckyItemNumber='{0}'", SqlLiteHelper.Instance.replace_keword_for_string(LuckyItemNumber));
            }

            if (listStatus.Count > 0)
            {
                string sql_status = "1<>1";
                foreach (GoalStatus status in listStatus)
                {
                    sql_status += string.Format(" or Status='{0}'", status.ToString());
                }
                sql_where += string.Format(" and ({0})", sql_status);
            }

            return SqlLiteHelper.Instance.get_count(Model.Goal.TableName, sql_where);
        }

        //按批次查询
        public static List<Model.Goal> query_by_batch(string LuckyItemNumber, int batchId)
        {
            string sql = string.Format("select * from {0} where LuckyItemNumber='{1}' and BatchId ={2} order by Time desc", Model.Goal.TableName, SqlLiteHelper.Instance.replace_keword_for_string(LuckyItemNumber), batchId);
            return query_by_sql(sql);
        }

        //最近批量
        public static List<Model.Goal> query_lastest_batch(string LuckyItemNumber)
        {
            // SQLite takes the first row of a scalar subquery, so the descending sort picks the
            // highest BatchId for this item. An item with no rows yields an empty list.
            string sql = string.Format("select * from {0} where LuckyItemNumber='{1}' and BatchId = (select BatchId from {0} Where LuckyItemNumber='{1}' Order by BatchId desc) order by Time desc", Model.Goal.TableName, SqlLiteHelper.Instance.replace_keword_for_string(LuckyItemNumber));
            return query_by_sql(sql);
        }

        //获取中奖项的最大索引
        public static int get_last_index(string LuckyItemNumber)
        {
            // Returns the Index of the first row in descending order, that is the highest Index
            // among non-Prepare rows of the item, or 0 when there is none.
            string sql = string.Format("select * from {0} where LuckyItemNumber='{1}' and Status != '{2}' Order by [Index] desc", Model.Goal.TableName, SqlLiteHelper.Instance.replace_keword_for_string(LuckyItemNumber), GoalStatus.Prepare.ToString());
            Model.Goal model = hash2model(SqlLiteHelper.Instance.query_first(sql));
            if (model == null)
            {
                return 0;
            }
            return model.Index;
        }

        //获取中奖项的最大批号
        public static int get_last_batch(string LuckyItemNumber)
        {
            // Unlike get_last_index, Prepare rows count here. An item with no rows reports batch
            // 1, not 0.
            string sql = string.Format("select * from {0} where LuckyItemNumber='{1}' Order by BatchId desc", Model.Goal.TableName, SqlLiteHelper.Instance.replace_keword_for_string(LuckyItemNumber));
            Model.Goal model = hash2model(SqlLiteHelper.Instance.query_first(sql));
            if (model == null)
            {
                return 1;
            }
            return model.BatchId;
        }

        //获取中奖项中批次的数目
        public static int get_count_by_batch(string LuckyItemNumber, int batch)
        {
            // LuckyItemNumber is escaped, and batchId is written unquoted as a number.
            string sql_where = string.Format("LuckyItemNumber='{0}' and BatchId={1}", SqlLiteHelper.Instance.replace_keword_for_string(LuckyItemNumber), batch);
            return SqlLiteHelper.Instance.get_count(Model.Goal.TableName, sql_where);
        }
        #endregion
    }
}
