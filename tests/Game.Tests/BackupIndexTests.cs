/*
 * Runs the backup service against a temporary data folder. Each test resets the engine loop,
 * points GAME_DATA_DIR at a fresh folder, writes one database file into its db folder and empties
 * the backup index in PlayerPrefs; Dispose empties the index again, clears the variable and
 * deletes the folder. One test backs up, reuses a name and deletes through its own service
 * instance; the other builds the restore dialog by hand and restores the chosen backup over a
 * database written after it.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    // BackupRestoreService keeps its index of database backups as JsonFx JSON in PlayerPrefs.
    [Collection("Engine")]
    public class BackupIndexTests : IDisposable
    {
        /// <summary>
        /// A new GUID per test instance gives each test its own folder, so one test's backups and
        /// database do not share paths with another's.
        /// </summary>
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "backup-" + Guid.NewGuid().ToString("N"));

        public BackupIndexTests()
        {
            EngineLoop.Reset();
            // The variable is set before PathHelper.InitPath runs, so the paths it builds from the
            // variable point under this test's folder.
            Environment.SetEnvironmentVariable("GAME_DATA_DIR", _dir);
            PathHelper.InitPath();
            Directory.CreateDirectory(Path.Combine(_dir, "db"));
            File.WriteAllText(Path.Combine(_dir, "db", "user.db"), "rows");
            // An empty JSON object as the index, so entries left by an earlier run do not show up
            // in GetBackUpAll.
            PlayerPrefs.SetString("ALL_BACKUP", "{}");
        }

        public void Dispose()
        {
            // PlayerPrefs outlive the test, so the index is emptied again here as well as in the
            // constructor.
            PlayerPrefs.SetString("ALL_BACKUP", "{}");
            Environment.SetEnvironmentVariable("GAME_DATA_DIR", null);
            Directory.Delete(_dir, true);
        }

        [Fact]
        public void ABackupIsIndexedOnceUnderItsNameAndLeavesTheIndexWhenDeleted()
        {
            var service = new BackupRestoreService();
            // Backing up "first" a second time keeps a single entry for it: the index stays
            // "first", "second" in the order the names were first used.
            service.BackupDb("first");
            service.BackupDb("second");
            service.BackupDb("first");

            var items = service.GetBackUpAll().Items;
            Assert.Equal(new[] { "first", "second" }, items.ConvertAll(i => i.Name));
            Assert.True(items[0].CreateTime > 0 && items[0].UpdateTime >= items[0].CreateTime);
            // Each backup copies the db folder's file into a folder named after the backup.
            Assert.Equal("rows", File.ReadAllText(Path.Combine(_dir, "first", "user.db")));
            Assert.Equal("first", service.LastBackupName);

            // A delete removes both the index entry and the backup's folder.
            service.DeleteDb("first");
            Assert.Equal("second", Assert.Single(service.GetBackUpAll().Items).Name);
            Assert.False(Directory.Exists(Path.Combine(_dir, "first")));
        }

        [Fact]
        public void RestoringTheSelectedBackupCopiesItBackOverTheDatabaseBeforeQuitting()
        {
            Service<BackupRestoreService>.Instance.BackupDb("first");
            // Overwriting the database after the backup makes the restore visible: the file's text
            // goes back from "later rows" to "rows".
            File.WriteAllText(Path.Combine(_dir, "db", "user.db"), "later rows");

            // The row prefab is built inactive with its labels and selection marker, which the
            // loop below parents to it so copies of the row carry them.
            var row = new GameObject("Row");
            row.SetActive(false);
            var handler = row.AddComponent<BackUpItemHandler>();
            handler.LbName = new GameObject("LbName").AddComponent<UnityEngine.UI.Text>();
            handler.LbTimeCreate = new GameObject("LbTimeCreate").AddComponent<UnityEngine.UI.Text>();
            handler.LbTimeUpdate = new GameObject("LbTimeUpdate").AddComponent<UnityEngine.UI.Text>();
            handler.ObjInSelect = new GameObject("Selected");
            foreach (var part in new Component[] { handler.LbName, handler.LbTimeCreate, handler.LbTimeUpdate, handler.ObjInSelect.transform })
                part.transform.SetParent(row.transform);
            var dialog = new GameObject("BackupRestore");
            dialog.SetActive(false);
            var view = dialog.AddComponent<BackupRestoreView>();
            view.Parent = dialog.transform;
            view.PrefabItem = row;
            view.InputName = new GameObject("InputName").AddComponent<UnityEngine.UI.InputField>();
            // ShowDialog fills ListItems from the index, here the single "first" backup; clicking
            // it selects it before the restore.
            view.ShowDialog();

            view.ListItems[0].OnClick();
            view.OnRestoreClick();

            Assert.Equal("rows", File.ReadAllText(Path.Combine(_dir, "db", "user.db")));
        }
    }
}
