/*
 * Stores and reads key/value settings as rows of one SQLite table through the shared SqlLiteHelper
 * instance, building each statement as a string with every text value passed through escape first.
 * update_setting chooses between UPDATE and INSERT by the model's Id. set_setting looks the key up
 * with get_setting(key) and hands the loaded or new model to update_setting. Reads return
 * Model.Setting objects filled from the Hashtable rows the helper returns.
 */
using System;
using CommonLib = Obremex.CommonLib;
using System.Collections;
using System.Collections.Generic;

namespace BaseLib.BLL
{
    public class Setting
    {
        /// <summary>
        /// Doubles single quotes so values can sit inside the quoted SQL literals below.
        /// </summary>
        private static string escape(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// An Id above 0 updates that row; otherwise a new row is inserted and the model's Id stays
        /// unchanged.
        /// </summary>
        public static bool update_setting(Model.Setting model)
        {
            string sql = null;
            if (model.Id > 0)//需要更新
            {
                // Id is placeholder {1} and goes last, unquoted, in the WHERE clause. Every text
                // value is quoted and escaped, so Value "it's" is stored as 'it''s'.
                sql = string.Format("update {0} set Value='{2}', GroupCode='{3}', Key='{4}', Remark='{5}' where Id={1}",
                    Model.Setting.TableName, model.Id, escape(model.Value), escape(model.GroupCode), escape(model.Key), escape(model.Remark));
                return Obremex.CommonLib.Util.SqlLiteHelper.Instance.executeNonQuery(sql);
            }
            else
            {
                // Id is not written here. A model with Id 0 or below always takes this branch, so
                // calling this twice with the same unsaved model inserts two rows.
                sql = string.Format("insert into {0} (GroupCode, Key, Value, Remark) values ('{1}', '{2}', '{3}', '{4}')",
                        Model.Setting.TableName, escape(model.GroupCode), escape(model.Key), escape(model.Value), escape(model.Remark));
                return Obremex.CommonLib.Util.SqlLiteHelper.Instance.executeNonQuery(sql);
            }
        }

        public static bool clear_group(string group)
        {
            // Removes every row whose GroupCode matches exactly. The result is whatever
            // executeNonQuery reports.
            string sql = string.Format("delete from {0} where GroupCode = '{1}'", Model.Setting.TableName, escape(group));
            return CommonLib.Util.SqlLiteHelper.Instance.executeNonQuery(sql);
        }

        /// <summary>
        /// Group and remark are only set for a new key; an existing row keeps its group.
        /// </summary>
        public static bool set_setting(string key, string v, string group = "")
        {
            // Loading first gives an existing key its row Id, so update_setting updates that row
            // rather than inserting a second one.
            Model.Setting s = get_setting(key);
            if (s != null)
            {
                s.Value = v;
            }
            else
            {
                s = new Model.Setting();
                s.Key = key;
                s.Value = v;
                s.GroupCode = group;
                s.Remark = "";
            }
            // A new model still has Id 0 here, which sends it down the insert branch.
            return update_setting(s);
        }

        public static List<Model.Setting> get_setting()
        {
            string sql = string.Format("select * from {0}", Model.Setting.TableName);
            List<Hashtable> list = CommonLib.Util.SqlLiteHelper.Instance.query(sql);
            List<Model.Setting> values = new List<Model.Setting>();
            foreach (Hashtable data in list)
            {
                Model.Setting model = new Model.Setting();
                // Throws if Id is missing or not an integer.
                model.Id = int.Parse(data["Id"].ToString());
                // Unlike get_setting(key), these columns are not null-checked, so a null column
                // value throws on ToString.
                model.GroupCode = data["GroupCode"].ToString();
                model.Key = data["Key"].ToString();
                model.Value = data["Value"].ToString();
                model.Remark = data["Remark"].ToString();
                values.Add(model);
            }
            return values;
        }

        public static Model.Setting get_setting(string key)
        {
            // Duplicate keys return only the first row the query yields.
            string sql = string.Format("select * from {0} where key = '{1}'", Model.Setting.TableName, escape(key));
            List<Hashtable> list = CommonLib.Util.SqlLiteHelper.Instance.query(sql);
            foreach (Hashtable data in list)
            {
                Model.Setting model = new Model.Setting();
                model.Id = int.Parse(data["Id"].ToString());
                // A null column leaves the matching field at its default of null, and the model is
                // still returned.
                if (data["GroupCode"] != null)
                {
                    model.GroupCode = data["GroupCode"].ToString();
                }
                if (data["Key"] != null)
                {
                    model.Key = data["Key"].ToString();
                }
                if (data["Value"] != null)
                {
                    model.Value = data["Value"].ToString();
                }
                if (data["Remark"] != null)
                {
                    model.Remark = data["Remark"].ToString();
                }
                // Returning inside the loop ends it after the first row. An empty result falls
                // through to null.
                return model;
            }
            return null;
        }

        public static string get_setting_value(string key)
        {
            // Returns an empty string when the key is missing, so callers comparing with "1" treat
            // that as off.
            string sql = string.Format("select * from {0} where Key = '{1}'", Model.Setting.TableName, escape(key));
            List<Hashtable> list = CommonLib.Util.SqlLiteHelper.Instance.query(sql);
            foreach (Hashtable data in list)
            {
                // Only the first matching row's Value is read. A null Value in that row throws on
                // ToString.
                return data["Value"].ToString();
            }
            return "";
        }

    }
}
