/*
 * Each test opens a SQLite file, user.db, in its own temp folder through Open, which sets the key
 * and makes sure the UserHero table exists before returning; Dispose deletes the folder. The first
 * test checks that a row survives closing and reopening, then covers update, insert, delete and
 * reading a missing id. The second writes under a key and reads the same row with the key cleared.
 */
using System;
using System.IO;
using DataService.Internal;
using Xunit;

namespace Game.Tests
{
    // The local database: DataService keeps each model table in SQLite through DataConnection.
    public class DataConnectionTests : IDisposable
    {
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "dc-" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            Directory.Delete(_dir, true);
        }

        private DataConnection<long> Open(string key)
        {
            Directory.CreateDirectory(_dir);
            var connection = new DataConnection<long>();
            connection.Init(Path.Combine(_dir, "user.db"));
            connection.Open();
            // The key is applied before the table is created; null is passed for unkeyed use.
            connection.Key(key);
            connection.CreateTableIfNotExist("UserHero");
            return connection;
        }

        [Fact]
        public void RowWrittenIsReadBackAfterReopening()
        {
            DataConnection<long> connection = Open(null);
            connection.BeginTransaction();
            connection.Insert("UserHero", 3000000001, "{\"level\":'5'}");
            connection.EndTransaction();
            connection.Close();

            connection = Open(null);
            Assert.True(connection.IsExist("UserHero", 3000000001));
            Assert.Equal("{\"level\":'5'}", connection.Get("UserHero", 3000000001));
            Assert.Contains("UserHero", connection.GetListTable());

            connection.Update("UserHero", 3000000001, "b");
            connection.Insert("UserHero", 7, "c");
            connection.Delete("UserHero", 7);
            Assert.Equal("b", Assert.Single(connection.GetAll("UserHero")).Value);
            Assert.False(connection.IsExist("UserHero", 7));
            // A missing id reads as an empty string rather than null.
            Assert.Equal(string.Empty, connection.Get("UserHero", 7));
        }

        [Fact]
        public void WithAKeyValuesAreStoredEncryptedAndReadOnlyUnderThatKey()
        {
            DataConnection<long> connection = Open("secret");
            connection.Insert("UserHero", 1, "plain value");
            Assert.Equal("plain value", connection.Get("UserHero", 1));

            // Clearing the key on the open connection reads the stored text as it is, which
            // differs from what was written and isn't empty.
            connection.Key(null);
            string stored = connection.Get("UserHero", 1);
            Assert.NotEqual("plain value", stored);
            Assert.NotEmpty(stored);
            connection.Close();
        }
    }
}
