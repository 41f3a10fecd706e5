/*
 * Stores and reads name groups in the NameGroup table through SqlLiteHelper.Instance. Group names
 * have their quotes doubled before going into SQL, and lookups by id or name return null when no
 * row is found. add_group and modify_group both check for an existing name first but answer it
 * differently: adding treats it as success, renaming as failure.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Obremex.LuckyDraw.Model;
using System.Collections;
using Obremex.CommonLib.Util;

namespace Obremex.LuckyDraw.BLL
{
    public class NameGroup
    {
        public static bool add_group(Model.NameGroup model)
        {
            string groupName = (model.GroupName ?? "").Replace("'", "''");
            // If a group with this name exists, no row is added and true is returned, so callers
            // get success either way.
            string sql_exist = string.Format("select * from {0} where GroupName='{1}' limit 1", Model.NameGroup.TableName, groupName);
            if (SqlLiteHelper.Instance.hasRecord(sql_exist)) {
                return true;
            }
            string sql = string.Format("insert into {0} (GroupName) values ('{1}')", Model.NameGroup.TableName, groupName);
            if (SqlLiteHelper.Instance.executeNonQuery(sql)) {
                return true;
            }

            return false;
        }

        public static List<Model.NameGroup> get_group()
        {
            // Rows come sorted by GroupName, and Id is parsed back from its text form.
            string sql = string.Format("select * from {0} order by GroupName", Model.NameGroup.TableName);
            List<Hashtable> list = SqlLiteHelper.Instance.query(sql);
            List<Model.NameGroup> result = new List<Model.NameGroup>();
            foreach (Hashtable item in list) {
                Model.NameGroup model = new Model.NameGroup();
                model.Id = int.Parse(item["Id"].ToString());
                model.GroupName = item["GroupName"].ToString();
                result.Add(model);
            }

            return result;
        }

        public static Model.NameGroup get_group(int id)
        {
            // Like the by-name overload, an unknown id gives null.
            string sql = string.Format("select * from {0} Where Id={1}", Model.NameGroup.TableName, id);
            Hashtable item = SqlLiteHelper.Instance.query_first(sql);
            if (item == null) {
                return null;
            }

            return new Model.NameGroup()
            {
                Id = int.Parse(item["Id"].ToString()),
                GroupName = item["GroupName"].ToString()
            };
        }

        public static Model.NameGroup get_group(string name)
        {
            string groupName = (name ?? "").Replace("'", "''");
            // No limit is given; when several rows share the name, the row query_first returns is
            // used.
            string sql = string.Format("select * from {0} Where GroupName='{1}'", Model.NameGroup.TableName, groupName);
            Hashtable item = SqlLiteHelper.Instance.query_first(sql);
            if (item == null) {
                return null;
            }

            return new Model.NameGroup()
            {
                Id = int.Parse(item["Id"].ToString()),
                GroupName = item["GroupName"].ToString()
            };
        }

        public static bool modify_group(Model.NameGroup model)
        {
            string groupName = (model.GroupName ?? "").Replace("'", "''");
            // Any group holding the name blocks the rename, this group included, so renaming a
            // group to its current name returns false.
            string sql_exist = string.Format("select * from {0} where GroupName='{1}' limit 1", Model.NameGroup.TableName, groupName);
            if (SqlLiteHelper.Instance.hasRecord(sql_exist)) {
                return false;
            }
            string sql = string.Format("update {0} set GroupName='{2}' where Id={1}", Model.NameGroup.TableName, model.Id, groupName);
            if (SqlLiteHelper.Instance.executeNonQuery(sql)) {
                return true;
            }

            return false;
        }

        public static bool delete_group(Model.NameGroup model)
        {
            // Only the NameGroup row is removed; LuckyName rows that keep this GroupId are not
            // changed here.
            string sql = string.Format("delete from {0} where Id={1}", Model.NameGroup.TableName, model.Id);
            if (SqlLiteHelper.Instance.executeNonQuery(sql)) {
                return true;
            }

            return false;
        }
    }
}
