using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using Mono.Data.Sqlite;
using Obremex.CommonLib.App;

namespace Obremex.CommonLib.Util
{
    /// <summary>
    /// The program's SQLite database: one shared connection, used by one caller at a time. Rows
    /// come back as Hashtables of typed values (INTEGER as long, int as int, datetime as DateTime,
    /// NULL as null). Errors are logged and reported by the return value.
    /// </summary>
    public class SqlLiteHelper
    {
        private static readonly SqlLiteHelper _instance = new SqlLiteHelper();
        public static SqlLiteHelper Instance
        {
            get { return _instance; }
        }

        private readonly object _lock = new object();
        private SqliteConnection _connection;

        static SqlLiteHelper()
        {
            SqliteFunction.RegisterFunction(typeof(PinYinCollation));
        }

        /// <summary>
        /// Creates the folder and an empty database file.
        /// </summary>
        public bool createNewDb(string filepath)
        {
            try
            {
                string file = localPath(filepath);
                string folder = System.IO.Path.GetDirectoryName(file);
                if (!string.IsNullOrEmpty(folder))
                {
                    System.IO.Directory.CreateDirectory(folder);
                }
                SqliteConnection.CreateFile(file);
                return true;
            }
            catch (Exception ex)
            {
                Log.OutputException(ex);
                return false;
            }
        }

        /// <summary>
        /// Opens the database (closing any one open before) and keeps the connection.
        /// </summary>
        public bool connectToDatabase(string filepath)
        {
            lock (_lock)
            {
                try
                {
                    if (_connection != null)
                    {
                        _connection.Close();
                        _connection = null;
                    }
                    SqliteConnection connection = new SqliteConnection(string.Format("Data Source={0};Version=3;", localPath(filepath)));
                    connection.Open();
                    _connection = connection;
                    return true;
                }
                catch (Exception ex)
                {
                    Log.OutputException(ex);
                    return false;
                }
            }
        }

        /// <summary>
        /// All rows of the query; an empty list on error.
        /// </summary>
        public List<Hashtable> query(string sql)
        {
            List<Hashtable> result = new List<Hashtable>();
            lock (_lock)
            {
                try
                {
                    using (SqliteCommand command = new SqliteCommand(sql, _connection))
                    using (SqliteDataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            Hashtable row = new Hashtable();
                            for (int i = 0; i < reader.FieldCount; i++)
                            {
                                row[reader.GetName(i)] = reader.IsDBNull(i) ? null : reader.GetValue(i);
                            }
                            result.Add(row);
                        }
                    }
                }
                catch (Exception ex)
                {
                    logError(ex, sql);
                }
            }
            return result;
        }

        /// <summary>
        /// The first row of the query, or null when there is none.
        /// </summary>
        public Hashtable query_first(string sql)
        {
            List<Hashtable> rows = query(sql);
            return rows.Count > 0 ? rows[0] : null;
        }

        public bool hasRecord(string sql)
        {
            return query_first(sql) != null;
        }

        /// <summary>
        /// Number of rows of the table matching where (a condition without the word "where"; ""
        /// for all rows).
        /// </summary>
        public int get_count(string tableName, string where)
        {
            string sql = string.Format("select count(*) from {0}", tableName);
            if (!string.IsNullOrEmpty(where) && where.Trim().Length > 0)
            {
                sql += " where " + where;
            }
            lock (_lock)
            {
                try
                {
                    using (SqliteCommand command = new SqliteCommand(sql, _connection))
                    {
                        return Convert.ToInt32(command.ExecuteScalar());
                    }
                }
                catch (Exception ex)
                {
                    logError(ex, sql);
                    return 0;
                }
            }
        }

        /// <summary>
        /// Runs one statement; false when the database refuses it. An empty statement does nothing.
        /// </summary>
        public bool executeNonQuery(string sql)
        {
            if (string.IsNullOrWhiteSpace(sql))
            {
                return true;
            }
            lock (_lock)
            {
                try
                {
                    using (SqliteCommand command = new SqliteCommand(sql, _connection))
                    {
                        command.ExecuteNonQuery();
                    }
                    return true;
                }
                catch (Exception ex)
                {
                    logError(ex, sql);
                    return false;
                }
            }
        }

        /// <summary>
        /// Runs the inserts in one transaction. An insert the database refuses (e.g. a repeated
        /// value under a UNIQUE column) is logged and left out; the others stand.
        /// </summary>
        public bool batchInsert(List<string> sqls)
        {
            return batch_execute(sqls);
        }

        /// <summary>
        /// Runs the statements in one transaction. A statement the database refuses is logged and
        /// left out; the others stand. False only when the transaction itself fails.
        /// </summary>
        public bool batch_execute(List<string> sqls)
        {
            lock (_lock)
            {
                SqliteTransaction transaction = null;
                try
                {
                    transaction = _connection.BeginTransaction();
                    foreach (string sql in sqls)
                    {
                        try
                        {
                            using (SqliteCommand command = new SqliteCommand(sql, _connection, transaction))
                            {
                                command.ExecuteNonQuery();
                            }
                        }
                        catch (SqliteException ex)
                        {
                            logError(ex, sql);
                        }
                    }
                    transaction.Commit();
                    return true;
                }
                catch (Exception ex)
                {
                    Log.OutputException(ex);
                    if (transaction != null)
                    {
                        try
                        {
                            transaction.Rollback();
                        }
                        catch (Exception)
                        {
                        }
                    }
                    return false;
                }
            }
        }

        /// <summary>
        /// Makes a value safe inside a quoted SQL string literal: single quotes are doubled; null
        /// gives "".
        /// </summary>
        public string replace_keword_for_string(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }

        private static void logError(Exception ex, string sql)
        {
            Log.OutputError(string.Format("{0}\r\nSQL: {1}", ex.Message, sql));
        }

        /// <summary>
        /// SQLite opens the file itself, outside .NET path handling, so a Windows-style path must
        /// use this system's separator.
        /// </summary>
        private static string localPath(string filepath)
        {
            return System.IO.Path.DirectorySeparatorChar == '/' ? filepath.Replace('\\', '/') : filepath;
        }

        /// <summary>
        /// Collation "PinYin": Chinese text in pinyin order. The GB2312 part of the GBK code page
        /// lists its common characters by pinyin, so the GBK bytes are compared; where that code
        /// page is missing, the zh-CN culture order is used.
        /// </summary>
        [SqliteFunction(Name = "PinYin", FuncType = FunctionType.Collation)]
        private class PinYinCollation : SqliteFunction
        {
            private static readonly Encoding _gbk = gbk();
            private static readonly StringComparer _culture = StringComparer.Create(CultureInfo.GetCultureInfo("zh-CN"), false);

            public override int Compare(string param1, string param2)
            {
                if (_gbk == null)
                {
                    return _culture.Compare(param1, param2);
                }
                byte[] a = _gbk.GetBytes(param1 ?? "");
                byte[] b = _gbk.GetBytes(param2 ?? "");
                int n = Math.Min(a.Length, b.Length);
                for (int i = 0; i < n; i++)
                {
                    if (a[i] != b[i])
                    {
                        return a[i] < b[i] ? -1 : 1;
                    }
                }
                if (a.Length != b.Length)
                {
                    return a.Length < b.Length ? -1 : 1;
                }
                return string.CompareOrdinal(param1, param2);
            }

            private static Encoding gbk()
            {
                try
                {
                    return Encoding.GetEncoding(936);
                }
                catch (Exception)
                {
                    return null;
                }
            }
        }
    }
}
