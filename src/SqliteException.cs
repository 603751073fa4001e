/*
 * Exception type that carries only a message, used for SQLite failures.
 */
using System;

public class SqliteException : Exception
{
    public SqliteException(string message) : base(message)
    {
    }
}
