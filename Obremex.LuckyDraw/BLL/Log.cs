/*
 * Reads and writes rows of the Log table through SqlLiteHelper.Instance, with one static method
 * per operation. sql_add and sql_update turn a Model.Log into insert or update text, and add,
 * batch_add and update send that text on. Reads run a select and map each returned Hashtable to a
 * Model.Log with hash2model. Every write method passes on the helper's bool result.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Obremex.CommonLib;
using Obremex.CommonLib.App;
using System.Collections;
using Obremex.CommonLib.Util;
using Obremex.LuckyDraw.Model;

namespace Obremex.LuckyDraw.BLL
{
    public  class Log
    {
        /// <summary>
        /// A null row gives null. A missing or null Time leaves the model's Time at
        /// default(DateTime) instead of failing.
        /// </summary>
        protected static Model.Log hash2model(Hashtable hash)
        {
            if (hash == null) {
                return null;
            }
            Model.Log model = new Model.Log();
            model.Id = int.Parse(hash["Id"].ToString());
            model.BizCode = hash["BizCode"].ToString();
            model.Message = hash["Message"].ToString();
            if (hash["Time"] != null) {
                model.Time = (DateTime)hash["Time"];
            }

            return model;
        }

        public static List<Model.Log> query_by_sql(string sql)
        {
            List<Hashtable> list = SqlLiteHelper.Instance.query(sql);
            List<Model.Log> result = new List<Model.Log>();
            foreach (Hashtable hash in list) {
                Model.Log item = hash2model(hash);
                result.Add(item);
            }

            return result;
        }

        /// <summary>
        /// Single quotes are doubled so text stays inside its SQL literal, so it's becomes it''s,
        /// and null text becomes an empty string. Id is left out of the column list, and Time is
        /// written as text in yyyy-MM-dd HH:mm:ss form.
        /// </summary>
        public static string sql_add(Model.Log model)
        {
            string bizCode = (model.BizCode ?? "").Replace("'", "''");
            string message = (model.Message ?? "").Replace("'", "''");
            return string.Format("insert into {0} (BizCode, Message, Time) values ('{1}', '{2}', '{3}')", Model.Log.TableName, bizCode, message, TimeHelper.ToString(model.Time, "yyyy-MM-dd HH:mm:ss"));
        }

        public static string sql_update(Model.Log model)
        {
            string bizCode = (model.BizCode ?? "").Replace("'", "''");
            string message = (model.Message ?? "").Replace("'", "''");
            // The placeholders are not in argument order: {1} is the Id in the where clause, while
            // {2} to {4} fill the set list.
            return string.Format("update {0} set BizCode='{2}', Message='{3}', Time='{4}' where Id={1}", Model.Log.TableName, model.Id, bizCode, message, TimeHelper.ToString(model.Time, "yyyy-MM-dd HH:mm:ss"));
        }

        public static bool add(LogType bizCode, string message)
        {
            // Time is always the local time of the call, so callers pass only the code and the
            // text.
            string sql = sql_add(new Model.Log()
            {
                BizCode = bizCode.ToString(),
                Message = message,
                Time = DateTime.Now
            }
            );
            if (SqlLiteHelper.Instance.executeNonQuery(sql)) {
                return true;
            }

            return false;
        }

        public static bool batch_add(LogType bizCode, List<string> msgs)
        {
            List<string> sqls = new List<string>();
            // Each message gets its own DateTime.Now, so rows of one batch can carry slightly
            // different times; all statements go to batchInsert together.
            foreach (string msg in msgs) {
                string sql = sql_add(new Model.Log()
                {
                    BizCode = bizCode.ToString(),
                    Message = msg,
                    Time = DateTime.Now
                }
                );
                sqls.Add(sql);
            }

            return SqlLiteHelper.Instance.batchInsert(sqls);
        }

        public static bool clear(LogType bizCode)
        {
            // Removes every row with this code; the enum's name is the stored BizCode, matching
            // what add writes.
            string sql = string.Format("delete from {0} where BizCode = '{1}'", Model.Log.TableName, bizCode.ToString());
            return SqlLiteHelper.Instance.executeNonQuery(sql);
        }

        public static bool update(Model.Log model)
        {
            string sql = sql_update(model);
            if (SqlLiteHelper.Instance.executeNonQuery(sql)) {
                return true;
            }

            return false;
        }

        public static bool delete(int id)
        {
            string sql = string.Format("delete from {0} where Id={1}", Model.Log.TableName, id);
            if (SqlLiteHelper.Instance.executeNonQuery(sql)) {
                return true;
            }

            return false;
        }

        public static List<Model.Log> query(LogType BizCode)
        {
            // Ordering by Time follows time order because inserts write the fixed-width yyyy-MM-dd
            // HH:mm:ss text.
            string sql = string.Format("select * from {0} where BizCode='{1}' order by Time", Model.Log.TableName, BizCode.ToString());
            return query_by_sql(sql);
        }
    }
}
