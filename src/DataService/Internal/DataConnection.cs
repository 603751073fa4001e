/*
 * Provides a thin SQLite layer for the data service. Each table has an Id primary key (TEXT NOT
 * NULL for string keys, INTEGER otherwise) and a Value text column, encrypted with AES when a key
 * has been set through Key. Queries are built as strings, with single quotes in values doubled by
 * Escape. Reads go through ExecuteSelect, which converts Id back to TKey and decrypts Value. Until
 * Init creates the database object, every query does nothing and reads come back empty. The key in
 * effect on a read must match the one used when the row was written.
 */
using System;
using System.Collections.Generic;

namespace DataService.Internal
{
    public class DataConnection<TKey> : IDataConnection<TKey>
    {
        private SqliteDatabase _connection;
        private string _key;

        public void Init(string path)
        {
            _connection = new SqliteDatabase(path);
        }


        public void Open()
        {
            if (_connection != null)
            {
                _connection.Open();
            }
        }

        public void Close()
        {
            if (_connection != null)
            {
                _connection.Close();
            }
        }

        public void BeginTransaction()
        {
            ExecuteNoneQuery("BEGIN TRANSACTION");
        }

        public void EndTransaction()
        {
            ExecuteNoneQuery("END TRANSACTION");
        }

        public void CreateTableIfNotExist(string table)
        {
            // For TKey long the table gets an INTEGER Id; string keys also forbid a NULL Id.
            string type = typeof(TKey) == typeof(string) ? "TEXT NOT NULL" : "INTEGER";
            string query = string.Format("CREATE TABLE IF NOT EXISTS {0} (Id {1}, Value TEXT, PRIMARY KEY(Id))", table,
                type);
            ExecuteNoneQuery(query);
        }

        public bool IsExist(string table, TKey id)
        {
            if (_connection != null)
            {
                // The count comes back in the first column, and its name is taken from Columns[0]
                // rather than written out.
                DataTable rows = _connection.ExecuteQuery("SELECT count(*) FROM " + table + " WHERE Id = '" + Escape(id) + "'");
                string countKey = rows.Columns[0];
                var count = (int)rows.Rows[0][countKey];
                return count > 0;
            }
            return false;
        }

        public void Insert(string table, TKey id, string value)
        {
            // Because Id is the primary key, inserting an Id that already exists fails at SQLite;
            // Update is the path for existing rows.
            ExecuteNoneQuery("INSERT INTO " + table + " VALUES ('" + Escape(id) + "', '" + Escape(CheckEncrypt(value)) + "')");
        }

        public void Update(string table, TKey id, string value)
        {
            ExecuteNoneQuery("UPDATE " + table + " SET Value = '" + Escape(CheckEncrypt(value)) + "' WHERE Id = '" + Escape(id) + "'");
        }

        public string Get(string table, TKey id)
        {
            Dictionary<TKey, string> data = ExecuteSelect("SELECT * FROM " + table + " WHERE Id = '" + Escape(id) + "'");
            // A missing row gives string.Empty, which CreateObject turns into no model.
            if (data.ContainsKey(id))
            {
                return data[id];
            }
            return string.Empty;
        }

        public string GetOne(string table)
        {
            // There is no ORDER BY, so which row comes back is up to SQLite.
            Dictionary<TKey, string> data = ExecuteSelect("SELECT * FROM " + table + " LIMIT 1");
            var enumerator = data.GetEnumerator();
            if (enumerator.MoveNext())
            {
                return enumerator.Current.Value;
            }
            return string.Empty;
        }

        public Dictionary<TKey, string> GetAll(string table)
        {
            return ExecuteSelect("SELECT * FROM " + table);
        }

        public void Delete(string table, TKey id)
        {
            ExecuteNoneQuery("DELETE FROM " + table + " WHERE Id = '" + Escape(id) + "'");
        }

        /// <summary>
        /// Doubles single quotes, so O'Neil becomes O''Neil and stays inside its quoted literal.
        /// Null becomes empty text.
        /// </summary>
        private static string Escape(object value)
        {
            if (value == null)
            {
                return string.Empty;
            }
            return value.ToString().Replace("'", "''");
        }

        private Dictionary<TKey, string> ExecuteSelect(string query)
        {
            var data = new Dictionary<TKey, string>();
            if (_connection != null)
            {
                DataTable rows = _connection.ExecuteQuery(query);
                foreach (DataRow row in rows.Rows)
                {
                    object item = row["Id"];
                    // Whatever type the driver returns for Id is converted to TKey, for example a
                    // long to an int.
                    var id = (TKey)Convert.ChangeType(item, typeof(TKey));
                    var value = (string)row["Value"];
                    value = CheckDecrypt(value);
                    // If two rows ever share an Id, the later row overwrites the earlier one in
                    // the result.
                    data[id] = value;
                }
            }

            return data;
        }

        private void ExecuteNoneQuery(string query)
        {
            if (_connection != null)
                _connection.ExecuteNonQuery(query);
        }

        public List<string> GetListTable()
        {
            var table = new List<string>();
            if (_connection != null)
            {
                // sqlite_master lists every object in the database; the filter keeps tables only.
                DataTable query = _connection.ExecuteQuery("SELECT name FROM sqlite_master WHERE type = 'table'");
                foreach (DataRow row in query.Rows)
                {
                    table.Add((string)row["name"]);
                }
            }
            return table;
        }

        public void DropTableIfExist(string table)
        {
            ExecuteNoneQuery("DROP TABLE IF EXISTS " + table);
        }

        /// <summary>
        /// A null or empty key turns encryption off for all later writes and reads.
        /// </summary>
        public void Key(string key)
        {
            _key = key;
        }

        private string CheckEncrypt(string value)
        {
            if (!string.IsNullOrEmpty(_key))
            {
                return AES.doEncryptAES(value, _key);
            }
            return value;
        }

        private string CheckDecrypt(string value)
        {
            if (!string.IsNullOrEmpty(_key))
            {
                return AES.doDecryptAES(value, _key);
            }
            return value;
        }
    }
}
