// Replacement of the SqliteDatabase plug-in: one SQLite database file, opened and queried by SQL text,
// handed on to Microsoft.Data.Sqlite. A query gives the game's DataTable: the column names, then one
// DataRow a row, INTEGER values as int (long where they pass int's range), REAL as double, TEXT as
// string, BLOB as byte[], NULL as null.
using System;
using Microsoft.Data.Sqlite;

public class SqliteDatabase
{
    private readonly string _path;
    private SqliteConnection _connection;

    public SqliteDatabase(string path)
    {
        _path = path;
    }

    public void Open()
    {
        if (_connection == null)
        {
            _connection = new SqliteConnection(new SqliteConnectionStringBuilder { DataSource = _path }.ToString());
            _connection.Open();
        }
    }

    public void Close()
    {
        if (_connection != null)
        {
            _connection.Dispose();
            _connection = null;
        }
    }

    public void ExecuteNonQuery(string query)
    {
        using (SqliteCommand command = CreateCommand(query))
        {
            command.ExecuteNonQuery();
        }
    }

    public DataTable ExecuteQuery(string query)
    {
        var table = new DataTable();
        using (SqliteCommand command = CreateCommand(query))
        using (SqliteDataReader reader = command.ExecuteReader())
        {
            for (int i = 0; i < reader.FieldCount; i++)
            {
                table.Columns.Add(reader.GetName(i));
            }
            while (reader.Read())
            {
                var values = new object[reader.FieldCount];
                for (int i = 0; i < values.Length; i++)
                {
                    object value = reader.IsDBNull(i) ? null : reader.GetValue(i);
                    if (value is long && (long)value >= int.MinValue && (long)value <= int.MaxValue)
                    {
                        value = (int)(long)value;
                    }
                    values[i] = value;
                }
                table.AddRow(values);
            }
        }
        return table;
    }

    private SqliteCommand CreateCommand(string query)
    {
        if (_connection == null)
        {
            throw new InvalidOperationException("The database " + _path + " is not open.");
        }
        SqliteCommand command = _connection.CreateCommand();
        command.CommandText = query;
        return command;
    }
}
