/*
 * Opens the program's SQLite database at database\current.db under the startup folder and creates
 * it when the file is missing. For a new file, connect_db creates it, connects through the shared
 * SqlLiteHelper.Instance, and then calls create_new_schema, which builds every table and seeds
 * default shortcut keys over that same connection. getDbVersion and update_schema read and write
 * the "DBVersion" row of the Setting table, so they need connect_db to have run first.
 */
using System;
using System.Collections.Generic;
using Obremex.CommonLib.App;
using System.IO;
using System.Data.Common;
using Obremex.CommonLib.IO;
using Obremex.CommonLib.Util;
using System.Windows.Forms;
using Obremex.LuckyDraw.Model;
using Obremex.LuckyDraw.BLL;
using BaseLib;
using Obremex.Framework.Cloud;

namespace Obremex.LuckyDraw
{
    /// <summary>
    /// LuckyDraw是针对数据库的操作
    /// </summary>
    public class DBController
    {

        /// <summary>
        /// Schema version that update_schema writes into the "DBVersion" setting; getDbVersion is
        /// compared against it.
        /// </summary>
        private static int _curDbVersion = 202101;
        /// <summary>
        /// 连接配置数据库，如果不存在，自动按照表结构创建数据库
        /// </summary>
        /// <returns></returns>
        public static bool connect_db()
        {
            // The path is built from Application.StartupPath, so each install folder gets its own
            // database file.
            string db_filepath = string.Format(@"{0}\database\current.db", Application.StartupPath);
            if (!System.IO.File.Exists(db_filepath))
            {
                // The steps run in order: create the file, connect, then create the tables,
                // because batch_execute runs on the connection the helper holds. For a new file
                // the result is only that of create_new_schema.
                SqlLiteHelper.Instance.createNewDb(db_filepath);
                SqlLiteHelper.Instance.connectToDatabase(db_filepath);
                return create_new_schema(db_filepath);
            }
            else
            {
                // For an existing file no schema check is made here; update_schema covers the
                // version row.
                return SqlLiteHelper.Instance.connectToDatabase(db_filepath);
            }
        }

        public static int getDbVersion()
        {
            // A missing or empty setting gives 0. Non-numeric text also gives 0, because
            // int.TryParse sets result to 0 when parsing fails.
            int result = 0;
            string version = BaseLib.BLL.Setting.get_setting_value("DBVersion");
            if (string.IsNullOrEmpty(version))
            {
                return result;
            }
            else
            {
                int.TryParse(version, out result);
            }

            return result;
        }


        public static bool create_new_schema(string filepath)
        {
            List<string> list = new List<string>();
            // The Setting table is created first; later it holds the "DBVersion" row read by
            // getDbVersion.
            string sql = string.Format("create table {0} (Id INTEGER PRIMARY KEY, GroupCode varchar(32), Key varchar(32), Value text, Remark text)", BaseLib.Model.Setting.TableName);
            list.Add(sql);
            // In SQLite, the UNIQUE constraint on ShowName rejects a second name row with the same
            // ShowName.
            sql = string.Format("create table {0} (Id INTEGER PRIMARY KEY, ShowName varchar(1024) UNIQUE, GroupId int, PictureName varchar(1024), PicturePath varchar(1024))", Model.LuckyName.TableName);
            list.Add(sql);
            sql = string.Format("create table {0} (Id INTEGER PRIMARY KEY, GroupName varchar(1024))",Model.NameGroup.TableName);
            list.Add(sql);
            // Index is wrapped in brackets because it is an SQL keyword and would not parse as a
            // bare column name.
            sql = string.Format("create table {0} (Id INTEGER PRIMARY KEY, LuckyItemNumber varchar(256), BatchId Int, [Index] Int, ShowName varchar(1024), NameId Int, Time datetime, Status varchar(128), IsAllowRepeat Int)", Model.Goal.TableName);
            list.Add(sql);
            sql = string.Format("create table {0} (Id INTEGER PRIMARY KEY, BizCode varchar(256), Message varchar(256), Time datetime)", Model.Log.TableName);
            list.Add(sql);
            sql = string.Format("create table {0} (Id INTEGER PRIMARY KEY, LuckyItemNumber varchar(256), ShowName varchar(1024), NameId Int, [Index] Int, Type varchar(128), GroupIndex Int)", Model.CheatMan.TableName);
            list.Add(sql);
            sql = string.Format("create table {0} (Id INTEGER PRIMARY KEY, BizCode varchar(256), KeyCode varchar(256), Control Int, Alt Int, Shift Int)", Model.ShortKey.TableName);
            list.Add(sql);
            // The values are formatted straight into the SQL text. A Keys value is written as its
            // enum name, e.g. Keys.Space becomes 'Space'. The three trailing numbers fill Control,
            // Alt and Shift.
            string insert_sql_format = "insert into {0} (BizCode, KeyCode, Control, Alt, Shift) values ('{1}', '{2}', {3}, {4}, {5})";
            list.Add(string.Format(insert_sql_format, Model.ShortKey.TableName, "SwitchScroll", System.Windows.Forms.Keys.Space, 0,0,0));
            list.Add(string.Format(insert_sql_format, Model.ShortKey.TableName, "SwitchScroll2", System.Windows.Forms.Keys.Next, 0,0,0));
            list.Add(string.Format(insert_sql_format, Model.ShortKey.TableName, "EndScroll", System.Windows.Forms.Keys.Return, 0, 0, 0));
            list.Add(string.Format(insert_sql_format, Model.ShortKey.TableName, "SwitchAllResult", System.Windows.Forms.Keys.F5, 0, 0, 0));
            // This row shares F5 with SwitchAllResult; only its Control flag of 1 sets the two
            // apart.
            list.Add(string.Format(insert_sql_format, Model.ShortKey.TableName, "SwitchFixResult", System.Windows.Forms.Keys.F5, 1, 0, 0));
            list.Add(string.Format(insert_sql_format, Model.ShortKey.TableName, "SwitchController", System.Windows.Forms.Keys.Q, 1, 0, 0));
            list.Add(string.Format(insert_sql_format, Model.ShortKey.TableName, "Restart", System.Windows.Forms.Keys.R, 1, 0, 0));
            list.Add(string.Format(insert_sql_format, Model.ShortKey.TableName, "SwitchMusicPlay", System.Windows.Forms.Keys.M, 1, 0, 0));
            list.Add(string.Format(insert_sql_format, Model.ShortKey.TableName, "SwitchSetting", System.Windows.Forms.Keys.S, 1, 0, 0));
            list.Add(string.Format(insert_sql_format, Model.ShortKey.TableName, "PlayBanJiang", System.Windows.Forms.Keys.F4, 0, 0, 0));
            list.Add(string.Format(insert_sql_format, Model.ShortKey.TableName, "SwitchName", System.Windows.Forms.Keys.N, 1, 0, 0));


            // The create and insert statements run as one batch through the helper's current
            // connection.
            SqlLiteHelper.Instance.batch_execute(list);
            return true;
        }


        public static bool update_schema()
        {
            // The row is written only when the stored version is below _curDbVersion and no
            // "DBVersion" row exists yet. For a new database, getDbVersion gives 0 and get_setting
            // gives null, so 202101 is written.
            if (getDbVersion() < _curDbVersion && BaseLib.BLL.Setting.get_setting("DBVersion") == null)
            {
                // The row is stored under group code "系统" with a text value, which getDbVersion
                // parses back into an int.
                return BaseLib.BLL.Setting.update_setting(new BaseLib.Model.Setting() { GroupCode = "系统", Key = "DBVersion", Value = _curDbVersion.ToString(), Remark = "数据库版本" });
            }

            return true;
        }
    }
}
