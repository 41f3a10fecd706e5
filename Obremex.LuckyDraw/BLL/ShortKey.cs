/*
 * Stores one keyboard shortcut per BizCode in a SQLite table: the key's enum name plus Control,
 * Alt and Shift as 1 or 0 integers. update upserts by BizCode, falling back to add when no row
 * exists. Lookups by code or by key combination go through query_by_sql, which turns the first
 * matching row back into a Model.ShortKey. All members are static.
 */
using System.Collections;
using Obremex.LuckyDraw.Model;
using Obremex.CommonLib.Util;
using System.Windows.Forms;
using System;

namespace Obremex.LuckyDraw.BLL
{
    public class ShortKey
    {
        #region 单项执行Add，Delete，Update等
        //添加
        public static bool add(Model.ShortKey model)
        {
            string sql = "";
            // string.Format renders the Keys value by its enum name, so Keys.F5 is stored as 'F5',
            // the form query_by_sql parses back. Modifier flags become 1 or 0.
            sql = string.Format("insert into {0} (BizCode, KeyCode, Control, Alt, Shift) "
                + "values ('{1}', '{2}', {3}, {4}, {5})",
                Model.ShortKey.TableName,
                SqlLiteHelper.Instance.replace_keword_for_string(model.BizCode),
                model.KeyCode,
                model.Control?1:0,
                model.Alt ? 1 : 0,
                model.Shift ? 1 : 0
                );
            return SqlLiteHelper.Instance.executeNonQuery(sql);
        }

        //清除所有
        public static bool clear()
        {
            string sql = string.Format("delete from {0}", Model.ShortKey.TableName);
            return SqlLiteHelper.Instance.executeNonQuery(sql);
        }

        //修改快键
        public static bool update(Model.ShortKey model)
        {
            string sql = "";
            // Rows are keyed by BizCode here, not by Id. When no row exists for the code, the
            // model is inserted instead, so the method always leaves exactly one write.
            if (hasRecord(model.BizCode))
            {
                sql = string.Format("update {0} set KeyCode='{3}',Control={4},Alt={5},Shift={6} where BizCode='{2}'",
                Model.ShortKey.TableName,
                model.Id,
                SqlLiteHelper.Instance.replace_keword_for_string(model.BizCode),
                model.KeyCode.ToString(),
                model.Control ? 1 : 0,
                model.Alt ? 1 : 0,
                model.Shift ? 1 : 0);
            }
            else
            {
                return add(model);
            }
            return SqlLiteHelper.Instance.executeNonQuery(sql);
        }

        //删除
        public static bool delete(int id)
        {
            string sql = string.Format("delete from {0} where Id={1}", Model.ShortKey.TableName, id);
            return SqlLiteHelper.Instance.executeNonQuery(sql);
        }

        //删除
        public static bool delete(string bizcode)
        {
            string sql = string.Format("delete from {0} where BizCode='{1}'", Model.ShortKey.TableName, SqlLiteHelper.Instance.replace_keword_for_string(bizcode));
            return SqlLiteHelper.Instance.executeNonQuery(sql);
        }

        //判断指定的编码是否存在
        public static bool hasRecord(string bizcode)
        {
            string sql = string.Format("select * from {0} where BizCode='{1}'", Model.ShortKey.TableName, SqlLiteHelper.Instance.replace_keword_for_string(bizcode));
            return SqlLiteHelper.Instance.hasRecord(sql);
        }
        #endregion

        #region 数据查询
        //根据sql语句查询满足条件的
        public static Model.ShortKey query_by_sql(string sql)
        {
            // Only the first matching row is used. Null is returned both for no row and for an
            // empty row.
            Hashtable item = SqlLiteHelper.Instance.query_first(sql);
            if (item == null)
            {
                return null;
            }
            if (item.Count == 0)
            {
                return null;
            }
            Model.ShortKey model = new Model.ShortKey();
            model.Id = int.Parse(item["Id"].ToString());
            model.BizCode = item["BizCode"].ToString();
            // The key is parsed by name with case kept. A modifier column reads true only when its
            // value is exactly 1.
            model.KeyCode = (Keys)Enum.Parse(typeof(Keys), item["KeyCode"].ToString());
            model.Control = int.Parse(item["Control"].ToString()) == 1;
            model.Alt = int.Parse(item["Alt"].ToString()) == 1;
            model.Shift = int.Parse(item["Shift"].ToString()) == 1;
            return model;
        }

        //查询编码的快键
        public static Model.ShortKey query_by_bizcode(string bizcode)
        {
            string sql = string.Format("select * from {0} where BizCode='{1}'", Model.ShortKey.TableName, SqlLiteHelper.Instance.replace_keword_for_string(bizcode));
            return query_by_sql(sql);
        }


        //查询编码的快键
        public static Model.ShortKey query_by_keycode(string keycode, bool control, bool alt, bool shift)
        {
            // All four columns must match. For example, ("F5", true, false, false) needs KeyCode
            // 'F5' with control=1, alt=0 and shift=0, and the first such row is returned.
            string sql = string.Format("select * from {0} where KeyCode='{1}' and control={2} and alt={3} and shift={4}", Model.ShortKey.TableName, SqlLiteHelper.Instance.replace_keword_for_string(keycode), control?1:0, alt?1:0, shift?1:0);
            return query_by_sql(sql);
        }
        #endregion
    }
}
