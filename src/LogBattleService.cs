/*
 * Collects battle log text in memory when logging is enabled through PlayerPrefs, and writes it to
 * a text file. CreateBattleLog must run first to choose the path; SaveLogRealtime rewrites the
 * file with everything cached so far, while SaveAllLogToTxt writes it a final time and then clears
 * both the cache and the path. It also holds hero and enemy view models read from BattleManager.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using UnityEngine;

public class LogBattleService : Service<LogBattleService>
{
    public bool EnableLog = false;
    private List<string> AllLog = new List<string>();
    private string path = string.Empty;
    List<HeroBattleViewModel> allHero;
    List<HeroBattleViewModel> allEnemies;
    List<HeroBasicStatsCompute> StatsEquipAndFormation;

    public LogBattleService()
    {
        // Read once at construction, and only a stored value of 1 turns logging on.
        if (PlayerPrefs.GetInt("EnableLog") == 1)
        {
            EnableLog = true;
        }
        else
        {
            EnableLog = false;
        }
    }

    public string Log(params object[] data)
    {
        StringBuilder content = new StringBuilder();

        for (var i = 0; i < data.Length; i++)
        {
            // Each argument becomes one line through ToString, so a null argument throws. The text
            // is printed but not cached, which is SaveLogToCache's job.
            content.Append(data[i].ToString());
            content.Append("\n");
        }

        string log = content.ToString();
        {
            Debug.Log(log);
        }

        return log;
    }

    public void SaveLogToCache(string log)
    {
        if (EnableLog)
        {
            AllLog.Add(log);
        }
    }

    public List<string> GetAllLog()
    {
        return this.AllLog;
    }

    public void CreateBattleLog(string name)
    {
        if (EnableLog)
        {
            AllLog.Clear();
            StreamWriter writer = null;
            // An unset or empty SavePath falls back to streamingAssetsPath, so name "b1" gives
            // b1.txt there; the file is created empty.
            if (string.IsNullOrEmpty(PlayerPrefs.GetString("SavePath")))
            {
                path = Path.Combine(Application.streamingAssetsPath, name + ".txt");
            }
            else
            {
                path = Path.Combine(PlayerPrefs.GetString("SavePath"), name + ".txt");
            }
            writer = File.CreateText(path);
            writer.Close();
            Debug.Log("<color=red>Log battle create at: " + path + "</color>");
        }
    }

    public void SaveAllLogToTxt()
    {
        if (EnableLog)
        {
            try
            {
                StreamWriter writer = null;
                // Without a path from CreateBattleLog nothing is written, and the cache is not
                // cleared either.
                if (path == string.Empty) return;
                writer = File.CreateText(path);
                for (var i = 0; i < this.AllLog.Count; i++)
                {
                    writer.WriteLine(AllLog[i]);
                }
                writer.Close();
                AllLog.Clear();
                // After a full save, further saves do nothing until CreateBattleLog sets a path
                // again.
                path = string.Empty;
            }
            catch (System.Exception e)
            {
                Debug.Log(e.Message);
            }

        }
    }

    public void SaveLogRealtime()
    {
        if (EnableLog)
        {
            try
            {
                StreamWriter writer = null;
                if (path == string.Empty) return;
                // CreateText truncates the file, so each call rewrites the whole file from the
                // cache rather than appending.
                writer = File.CreateText(path);
                for (var i = 0; i < this.AllLog.Count; i++)
                {
                    writer.WriteLine(AllLog[i]);
                }
                writer.Close();
            }
            catch (System.Exception e)
            {
                Debug.Log(e.Message);
            }

        }
    }

    public void SetEnemiesBattleViewMovel(List<HeroBattleViewModel> leaderBattleViewModel)
    {
        // A null list is ignored and the previous value is kept.
        if (leaderBattleViewModel != null)
        {
            allEnemies = leaderBattleViewModel;
        }

    }

    public void SetLeaderBattleViewModel(List<HeroBattleViewModel> leaderBattleViewModel)
    {
        if (leaderBattleViewModel != null)
        {
            allHero = leaderBattleViewModel;
        }

    }

    public List<HeroBattleViewModel> GetLeaderBattleViewModel()
    {
        // Refreshes from BattleManager's current battle view model on every call, overwriting
        // anything set through SetLeaderBattleViewModel.
        allHero = BattleManager.Instance.battleViewModel.Heroes.ToList();
        if (allHero != null)
        {
            return allHero;
        }
        return null;
    }

    public List<HeroBattleViewModel> GetEnemiesBattleViewModel()
    {
        allEnemies = BattleManager.Instance.battleViewModel.HeroesEnemy.ToList();
        if (allEnemies != null)
        {
            return allEnemies;
        }
        return null;
    }

}
