/*
 * Snapshots the db folder under the persistent data path into a sibling folder named by the
 * caller, and keeps an index of those snapshots as JSON in PlayerPrefs. BackupDb copies the files,
 * records the name as the last backup, then adds or touches its index entry. DeleteDb removes the
 * folder and its entry. Both read the index through GetBackUpAll and write the whole index back,
 * so each call replaces the stored JSON.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Pathfinding.Serialization.JsonFx;

public class BackupRestoreService : Service<BackupRestoreService>
{
	/// <summary>
	/// PlayerPrefs keys: one for the name given to the latest BackupDb call, one for the serialized
	/// BackUpAll index.
	/// </summary>
	const string LAST_BACKUP_NAME = "LAST_BACKUP_NAME";
	const string ALL_BACKUP = "ALL_BACKUP";

	// Name of backup DB
	public string LastBackupName {
		get{ 
			return PlayerPrefs.GetString (LAST_BACKUP_NAME);
		}
		set{ 
			PlayerPrefs.SetString (LAST_BACKUP_NAME, value);
		}
	}

	public void BackupDb (string toName)
	{
		string backupFolder = Application.persistentDataPath + "/" + toName;
		// Only the top folder is created here; CopyFolder creates the subfolders.
		if (!Directory.Exists (backupFolder)) {
			Directory.CreateDirectory (backupFolder);
		}
		CopyFolder (Application.persistentDataPath + "/db", backupFolder);
		LastBackupName = toName;

		BackUpAll all = GetBackUpAll ();
		// Names match exactly and case-sensitively. Backing up again under an existing name
		// overwrites the copied files and refreshes UpdateTime instead of adding a second entry.
		BackUpItem bui = all.Items.FirstOrDefault (x => x.Name.Equals (toName));
		if (bui == null) {
			bui = new BackUpItem () {
				Name = toName, 
				CreateTime = TimeHelper.CurrentTimeStamp (),
				UpdateTime = TimeHelper.CurrentTimeStamp ()
			};
			all.Items.Add (bui);
		} else {
			bui.UpdateTime = TimeHelper.CurrentTimeStamp ();
		}

		PlayerPrefs.SetString (ALL_BACKUP, JsonWriter.Serialize (all));
	}

	/// <summary>
	/// Deletes the folder together with its files and subfolders, then removes the index entry.
	/// </summary>
	public void DeleteDb (string withName)
	{
		string directoryPath = Application.persistentDataPath + "/" + withName;
		if (Directory.Exists (directoryPath)) {
			string[] files = Directory.GetFiles (directoryPath);
			foreach (var file in files) {
				File.Delete (file);
			}
			Directory.Delete (directoryPath, true);
		} else {
			Debug.Log ("No folder found: " + directoryPath);
		}
		BackUpAll all = GetBackUpAll ();
		BackUpItem bui = all.Items.FirstOrDefault (x => x.Name.Equals (withName));
		if (bui != null) {
			all.Items.Remove (bui);
		}
		PlayerPrefs.SetString (ALL_BACKUP, JsonWriter.Serialize (all));
	}

	/// <summary>
	/// Maps each source path to the destination by replacing the SourcePath text, e.g.
	/// ".../db/a/x.dat" with destination ".../save1" becomes ".../save1/a/x.dat". Directories are
	/// created before files so each File.Copy has its folder.
	/// </summary>
	public void CopyFolder (string SourcePath, string DestinationPath)
	{
		//Now Create all of the directories
		foreach (var dirPath in Directory.GetDirectories(SourcePath, "*", SearchOption.AllDirectories))
			Directory.CreateDirectory(dirPath.Replace(SourcePath, DestinationPath));

		//Copy all the files & Replaces any files with the same name
		foreach (string newPath in Directory.GetFiles (SourcePath, "*.*", SearchOption.AllDirectories))
			File.Copy (newPath, newPath.Replace (SourcePath, DestinationPath), true);
	}


	public BackUpAll GetBackUpAll()
	{
		// The "{}" default lets a first run deserialize to an empty index; a null result is
		// replaced and stored at once.
		string info = PlayerPrefs.GetString (ALL_BACKUP, "{}");
		BackUpAll all = JsonReader.Deserialize<BackUpAll>(info);
		if (all == null) {
			all = new BackUpAll ();
			PlayerPrefs.SetString (ALL_BACKUP, JsonWriter.Serialize (all));
		}
		return all;
	}
}

public class BackUpAll
{
	public List<BackUpItem> Items = new List<BackUpItem>();
}

public class BackUpItem
{
	public string Name;
	/// <summary>
	/// CreateTime is set once when the entry is added, and UpdateTime again on each backup under
	/// the same name.
	/// </summary>
	public long CreateTime;
	public long UpdateTime;
}
