/*
 * Manages the draw's name list in the LuckyName table and picks names at random for the draw. Each
 * method builds SQL text, passes names through replace_keword_for_string before quoting them, and
 * runs it on SqlLiteHelper.Instance; returned Hashtables are mapped to Model.LuckyName by
 * Hash2Model. Whether a name has already won is read from the Goal table's NameId, Status and
 * IsAllowRepeat columns, with Prepare rows counted or not as the caller asks. query_random adds
 * optional filters whose SQL format strings come from settings and are kept in cacheSqlFormat.
 */
using System;
using System.Collections.Generic;
using Obremex.LuckyDraw.Model;
using System.Collections;
using Obremex.CommonLib.Util;
using System.IO;
using BaseLib;
using Obremex.CommonLib.App;
using Obremex.LuckyDraw.UI;

namespace Obremex.LuckyDraw.BLL
{
    public class LuckyName
    {
        /// <summary>
        /// Holds setting values read by getSqlFormat, keyed by setting name, so repeated draws
        /// reuse a setting found in the cache instead of reading it again.
        /// </summary>
        private static SmartCache<string> cacheSqlFormat = new SmartCache<string>();

        public static bool add(Model.LuckyName model)
        {
            string showName = SqlLiteHelper.Instance.replace_keword_for_string(model.ShowName);
            string pictureName = SqlLiteHelper.Instance.replace_keword_for_string(model.PictureName);
            string picturePath = SqlLiteHelper.Instance.replace_keword_for_string(model.PicturePath);
            // The ShowName check covers all groups: if the name exists anywhere, nothing is
            // inserted and the result is still true, so true does not mean a row was added.
            string sql_Exist = string.Format("select * from {0} where ShowName='{1}' limit 1", Model.LuckyName.TableName, showName);
            if (SqlLiteHelper.Instance.hasRecord(sql_Exist)) {
                return true;
            }
            string sql = string.Format("insert into {0} (ShowName, GroupId, PictureName, PicturePath) values ('{1}', {2}, '{3}', '{4}')", Model.LuckyName.TableName, showName, model.GroupId, pictureName, picturePath);
            if (SqlLiteHelper.Instance.executeNonQuery(sql)) {
                return true;
            }

            return false;
        }

        public static bool IsExistRepeatName(string name, int groupId)
        {
            string showName = SqlLiteHelper.Instance.replace_keword_for_string(name);
            // True when the same ShowName is already stored under a different group; a row in
            // groupId itself does not count.
            string sql = string.Format("select * from {0} where ShowName='{1}' and GroupId<>{2} limit 1", Model.LuckyName.TableName, showName, groupId);
            if (SqlLiteHelper.Instance.hasRecord(sql)) {
                return true;
            }

            return false;
        }

        public static bool batch_add(List<Model.LuckyName> models)
        {
            List<string> sqls = new List<string>();
            // Unlike add, no ShowName lookup is made here, so each model gives one insert
            // statement and all go to batchInsert together.
            foreach (Model.LuckyName model in models) {
                string showName = SqlLiteHelper.Instance.replace_keword_for_string(model.ShowName);
                string pictureName = SqlLiteHelper.Instance.replace_keword_for_string(model.PictureName);
                string picturePath = SqlLiteHelper.Instance.replace_keword_for_string(model.PicturePath);
                string sql = string.Format("insert into {0} (ShowName, GroupId, PictureName, PicturePath) values ('{1}', {2}, '{3}', '{4}')", Model.LuckyName.TableName, showName, model.GroupId, pictureName, picturePath);
                sqls.Add(sql);
            }

            return SqlLiteHelper.Instance.batchInsert(sqls);
        }

        public static bool clear(int groupId)
        {
            string sql = "";
            // -1 means every group and empties the table; any other value deletes only the rows
            // with that GroupId.
            if (groupId == -1) {
                sql = string.Format("delete from {0}", Model.LuckyName.TableName);
            } else {
                sql = string.Format("delete from {0} where groupId={1}", Model.LuckyName.TableName, groupId);
            }
            if (SqlLiteHelper.Instance.executeNonQuery(sql)) {
                return true;
            }

            return false;
        }

        public static bool update(Model.LuckyName model)
        {
            string showName = SqlLiteHelper.Instance.replace_keword_for_string(model.ShowName);
            // Only ShowName is written; GroupId and the picture fields keep their stored values.
            // {1} is the Id and {2} the new name.
            string sql = string.Format("update {0} set ShowName='{2}' where Id={1}", Model.LuckyName.TableName, model.Id, showName);
            if (SqlLiteHelper.Instance.executeNonQuery(sql)) {
                return true;
            }

            return false;
        }

        public static bool delete(int id)
        {
            string sql = string.Format("delete from {0} where Id={1}", Model.LuckyName.TableName, id);
            if (SqlLiteHelper.Instance.executeNonQuery(sql)) {
                return true;
            }

            return false;
        }

        public static bool move(int id, int groupId)
        {
            // Moves one name to another group by rewriting GroupId alone.
            string sql = string.Format("update {0} set GroupId={1} where Id={2}", Model.LuckyName.TableName, groupId, id);
            if (SqlLiteHelper.Instance.executeNonQuery(sql)) {
                return true;
            }

            return false;
        }

        public static int get_nogoal_count(bool isIncludePrepare)
        {
            string sql = "";
            // With isIncludePrepare true, any Goal row for a name excludes it, Prepare ones
            // included; with false, names whose only Goal rows are in Prepare status still count
            // as not yet drawn.
            if (isIncludePrepare) {
                sql = string.Format("select count(*) as count from {0} where Id not in (select NameId from {1})", Model.LuckyName.TableName, Model.Goal.TableName);
            } else {
                sql = string.Format("select count(*) as count from {0} where Id not in (select NameId from {1} where Status != 'Prepare')", Model.LuckyName.TableName, Model.Goal.TableName);
            }
            List<Hashtable> list = SqlLiteHelper.Instance.query(sql);
            int count = 0;
            // Only the first row is read; with no rows the count stays 0.
            foreach (Hashtable item in list) {
                count = int.Parse(item["count"].ToString());
                break;
            }

            return count;
        }

        /// <summary>
        /// 名单总数
        /// </summary>
        /// <returns></returns>
        public static int get_all_count()
        {
            string sql = string.Format("select count(*) as count from {0}", Model.LuckyName.TableName);
            List<Hashtable> list = SqlLiteHelper.Instance.query(sql);
            int count = 0;
            foreach (Hashtable item in list) {
                count = int.Parse(item["count"].ToString());
                break;
            }

            return count;
        }

        public static bool is_no_picture()
        {
            // Only SQL NULL in either column counts; any stored text in both columns keeps a row
            // out of the count.
            string sql = string.Format("select count(*) as count from {0} Where PictureName is null or PicturePath is null", Model.LuckyName.TableName);
            Hashtable item = SqlLiteHelper.Instance.query_first(sql);
            if (item == null) {
                return false;
            }

            // True as soon as at least one such row exists; a missing result row gives false.
            if (item["count"].ToString() == "0") {
                return false;
            }

            return true;
        }

        private static Model.LuckyName Hash2Model(Hashtable hash)
        {
            // Id and GroupId are parsed from the column text, so a non-numeric value there makes
            // int.Parse throw.
            return new Model.LuckyName()
            {
                Id = int.Parse(hash["Id"].ToString()),
                ShowName = hash["ShowName"].ToString(),
                GroupId = int.Parse(hash["GroupId"].ToString()),
                PictureName = hash["PictureName"].ToString(),
                PicturePath = hash["PicturePath"].ToString()
            };
        }

        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        public static List<Model.LuckyName> query_by_sql(string sql)
        {
            List<Hashtable> list = SqlLiteHelper.Instance.query(sql);
            List<Model.LuckyName> result = new List<Model.LuckyName>();
            foreach (Hashtable item in list) {
                Model.LuckyName model = Hash2Model(item);
                result.Add(model);
            }

            return result;
        }

        /// <summary>
        /// 根据名字查找
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public static Model.LuckyName query(string name)
        {
            string showName = SqlLiteHelper.Instance.replace_keword_for_string(name);
            // Takes the first row with an exact ShowName match, or null when no row matches.
            List<Model.LuckyName> result = query_by_sql(string.Format("select * from {0} where ShowName='{1}' limit 1", Model.LuckyName.TableName, showName));
            if (result.Count == 0) {
                return null;
            }

            return result[0];
        }

        /// <summary>
        /// 根据ID查找
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public static Model.LuckyName query(int id)
        {
            List<Model.LuckyName> result = query_by_sql(string.Format("select * from {0} where Id={1} limit 1", Model.LuckyName.TableName, id));
            if (result.Count == 0) {
                return null;
            }

            return result[0];
        }

        /// <summary>
        /// 查询未中奖人员
        /// </summary>
        /// <param name="isIncludePrepare"></param>
        /// <returns></returns>
        public static List<Model.LuckyName> query_nogoal_names(bool isIncludePrepare)
        {
            string sql = "";
            if (isIncludePrepare) {
                // Uses the same two filters as get_nogoal_count but returns the rows instead of
                // their number.
                sql = string.Format("select * from {0} where Id not in (select NameId from {1})", Model.LuckyName.TableName, Model.Goal.TableName);
            } else {
                sql = string.Format("select * from {0} where Id not in (select NameId from {1} where Status != 'Prepare')", Model.LuckyName.TableName, Model.Goal.TableName);
            }
            return query_by_sql(sql);
        }

        private static string getSqlFormat(string key)
        {
            // On a miss the value is read from BaseLib.BLL.Setting and stored under the same key,
            // so a later call with that key is served from the cache.
            string result = "";
            if (cacheSqlFormat.IsInCache(key)) {
                result = cacheSqlFormat.GetValue(key);
            } else {
                result = BaseLib.BLL.Setting.get_setting_value(key);
                cacheSqlFormat.Enqueue(key, result);
            }

            return result;
        }

        public static List<Model.LuckyName> query_from_pregoal(int count, string LIName)
        {
            string liName = SqlLiteHelper.Instance.replace_keword_for_string(LIName);
            // Returns up to count rows whose ShowName equals LIName exactly; count only caps the
            // number.
            string sql = string.Format("select * from {0} where ShowName='{1}' limit {2}", Model.LuckyName.TableName, liName, count);
            return query_by_sql(sql);
        }

        /// <summary>
        /// 随机查询
        /// </summary>
        /// <param name="count"></param>
        /// <param name="isAllowRepeat"></param>
        /// <param name="isPrepare"></param>
        /// <param name="except_ids"></param>
        /// <param name="include_ids"></param>
        /// <param name="group_name"></param>
        /// <returns></returns>
        public static List<Model.LuckyName> query_random(int count, 
                                                         bool isAllowRepeat, 
                                                         bool isPrepare, 
                                                         string except_ids = "", 
                                                         string include_ids = "",
                                                         string group_name = "")
        {
            // The always-true 1=1 lets every optional filter below start with and.
            string sql = string.Format("select * from {0} where 1=1 ", Model.LuckyName.TableName);

            // When repeats are not allowed, names tied to a Goal row with IsAllowRepeat=0 are left
            // out; isPrepare decides whether Prepare goals also count.
            if (!isAllowRepeat) {
                if (isPrepare) {
                    sql += string.Format(" and Id not in (select NameId from {0} where IsAllowRepeat=0)", Model.Goal.TableName);
                } else {
                    sql += string.Format(" and Id not in (select NameId from {0} where Status != 'Prepare' and IsAllowRepeat=0)", Model.Goal.TableName);
                }
            }

            // The setting value is used as a format string with the id list filling {0}.
            if (!string.IsNullOrEmpty(except_ids)) {
                sql += string.Format(getSqlFormat("sql_format_except_ids"), except_ids);
            }

            if (!string.IsNullOrEmpty(include_ids)) {
                sql += string.Format(getSqlFormat("sql_format_include_ids"), include_ids);
            }

            // Here the setting's {0} receives the NameGroup table name and {1} the group name with
            // its quotes doubled.
            if (!string.IsNullOrEmpty(group_name)) {
                string groupName = group_name.Replace("'", "''");
                sql += string.Format(getSqlFormat("sql_format_from_groupname"), Model.NameGroup.TableName, groupName);
            }

            // random() shuffles the rows and the limit keeps count of them. Example: count 3,
            // isAllowRepeat false, isPrepare false and no other filters gives select * from
            // LuckyName where 1=1  and Id not in (select NameId from GoalMan where Status !=
            // 'Prepare' and IsAllowRepeat=0) order by random() limit (3).
            sql += string.Format(" order by random() limit ({0})", count);

            // In debug mode the full SQL is written to the app log so the filters of a draw can be
            // checked.
            if (Global.IsDebugMode) {
                Obremex.CommonLib.App.Log.OutputInfo(sql);
            }

            return query_by_sql(sql);
        }

        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="groupId"></param>
        /// <returns></returns>
        public static List<Model.LuckyName> query(ProgressInfo pi, int groupId = -1, string name="")
        {
            string sql = string.Format("select * from {0}", Model.LuckyName.TableName);
            string where = " where 1=1 ";
            string order_by = "order by ShowName COLLATE PinYin";
            // Only positive ids filter; the default -1 and 0 both list every group.
            if (groupId > 0) {
                where += string.Format(" and GroupId={0}", groupId);
            }
            // The name matches anywhere inside ShowName because like puts % on both sides.
            if (!string.IsNullOrEmpty(name)) {
                string show_name = SqlLiteHelper.Instance.replace_keword_for_string(name);
                where += string.Format(" and ShowName like '%{0}%'", show_name);
            }

            sql = string.Format("{0} {1} {2}", sql, where, order_by);
            pi.Message = "正在读取所有名单，请耐心等待...";
            List<Hashtable> list = SqlLiteHelper.Instance.query(sql);

            int index = 0;
            // pi.Max is set to the row count after the query; Cur starts at 0, so for 3 rows it
            // reports 0, 1 and 2 and the text shows 0/3 to 2/3, never reaching Max.
            pi.Max = list.Count;
            List<Model.LuckyName> result = new List<Model.LuckyName>();
            foreach (Hashtable result_item in list) {
                Model.LuckyName item = Hash2Model(result_item);
                result.Add(item);
                pi.Cur = index;
                pi.Message = string.Format("正在拼命加载 {0}/{1}", index, list.Count);
                index++;
            }

            return result;
        }
    }
}
