/*
 * Logging helpers that write to the Unity console or append to files. Most public methods carry
 * Conditional attributes, so their calls, including argument evaluation, are removed unless the
 * matching symbol is defined. Console output goes through alog. The sync and download file logs
 * append under DocumentPath and share one lock. The plain log file lives under PathHelper.FilePath
 * and swallows I/O errors. SyncDebug pairs calls by key to time spans between them.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.CompilerServices;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public static class Logger
{
    private const string LogFileName = "log.txt";
    private static string persistentPath = null;
    private static readonly string LOG_FILE_NAME = "log_file";
    private static readonly string LOG_SYNC_FILE_NAME = "log_download_result";
    private static readonly string LOG_DOWNLOAD_FILE_NAME = "log_download";
    private static object _locker = new object();

    /// <summary>
    /// Reads PathHelper.PersistentDataPath on first use and keeps it. The value is fetched again
    /// only while it is null or empty.
    /// </summary>
    public static string DocumentPath
    {
        get
        {
            if (string.IsNullOrEmpty(persistentPath))
            {
                persistentPath = PathHelper.PersistentDataPath;
            }
            return persistentPath;
        }
    }

    /// <summary>
    /// NoInlining keeps this frame on the stack. Frame 0 is WhoAmI and frame 1 is its caller, so
    /// GetFrame(2) names the caller's caller as "Type - Method".
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static string WhoAmI()
    {
        var stackTrace = new StackTrace();
        var methodBase = stackTrace.GetFrame(2);
        return String.Format("{0} - {1}",
            methodBase.GetMethod().DeclaringType.Name,
            methodBase.GetMethod().Name);
    }

    /// <summary>
    /// Start times keyed by SyncDebug key. An entry lives from the first call with a key until the
    /// second one.
    /// </summary>
    private static Dictionary<string, DateTime> dictTime = new Dictionary<string, DateTime>();

    [Conditional("LOGGER")]
    public static void LogMe(string ext = "")
    {
        if (!string.IsNullOrEmpty(ext))
        {
            alog(ext);
        }
    }

    [Conditional("LOGGER")]
    public static void LogFormat(UnityEngine.Object obj, string format, params object[] args)
    {
    }

    [Conditional("LOGGER")]
    public static void Log(string msg, UnityEngine.Object obj)
    {
        alog(msg, obj);
    }



    [Conditional("LOGGER")]
    public static void LogWarningFormat(UnityEngine.Object obj, string format, params object[] args)
    {
        LogUnity(true, string.Format(format, args), obj);
    }

    [Conditional("LOGGER")]
    public static void LogErrorFormat(UnityEngine.Object obj, string format, params object[] args)
    {
        LogUnity(false, string.Format(format, args), obj);
    }

    [Conditional("LOGGER")]
    public static void LogError(UnityEngine.Object obj, string msg)
    {
        LogUnity(false, msg, obj);
    }

    [Conditional("LOGGER")]
    public static void LogError(string msg)
    {
        LogUnity(false, msg);
    }



    [Conditional("LOGGER_BATTLE")]
    public static void Aya2Battle(string format, params object[] args)
    {
        var log = string.Format(format, args);
        UnityEngine.Debug.Log(log);
    }

    [Conditional("LOGGER_BATTLE")]
    public static void Battle(string format, params object[] args)
    {
    }

    [Conditional("LOGGER_BATTLE")]
    public static void Battle(UnityEngine.Object obj, string format, params object[] args)
    {
    }

    [Conditional("LOGGER_BATTLE")]
    public static void Battle(UnityEngine.Object obj, string red, string greenFormat, params object[] args)
    {
        var log = string.Format("<color=red>{0}</color><color=green>{1}</color>", red, string.Format(greenFormat, args));
        UnityEngine.Debug.Log(greenFormat, obj);
    }

    [Conditional("LOGGER")]
    public static void Log(object log, string tag1 = "", string tag2 = "")
    {
        var str = BuildLog(log, tag1, tag2);
        alog(str);
    }

    /// <summary>
    /// Values of x-token and x-session are masked, so headers from HeaderHelper can be printed. For
    /// example, the output reads "x-token: *** x-appid: ..." with a trailing space after each pair.
    /// </summary>
    [Conditional("LOGGER")]
    public static void LogAPI(string url, Dictionary<string, string> headers, string body)
    {
        var sbuilder = new StringBuilder();
        foreach (var kvp in headers)
        {
            sbuilder.Append(kvp.Key);
            sbuilder.Append(": ");
            if (kvp.Key == "x-token" || kvp.Key == "x-session")
            {
                sbuilder.Append("***");
            }
            else
            {
                sbuilder.Append(kvp.Value);
            }
            sbuilder.Append(" ");
        }
        var headerStr = sbuilder.ToString();
        var str = String.Format("URL: <color=green>{0}</color> Header: <color=grey>{1}</color> Body: <color=teal>{2}</color>", url, headerStr, body);
        alog(str);
    }

    [Conditional("LOGGER_SYNC_FILE")]
    public static void LogSyncFile(object log, string tag1 = "", string tag2 = "")
    {
        string str = BuildLog(log, tag1, tag2);
        alogsync(str);
    }

    /// <summary>
    /// With newFile set, the existing download log is deleted first, so the appended text starts a
    /// fresh file. A newline is added to each entry.
    /// </summary>
    [Conditional("LOGGER_DOWNLOAD_FILE")]
    public static void LogDownloadFile(string log, bool newFile = false)
    {
        if (newFile)
        {
            string logPath = System.IO.Path.Combine(DocumentPath, LOG_DOWNLOAD_FILE_NAME);
            if (System.IO.File.Exists(logPath))
            {
                System.IO.File.Delete(logPath);
            }
        }
        alogDownload(log.ToString() + "\n");
    }

    /// <summary>
    /// Produces "[now] [#tag1] [#tag2] message\n" and leaves out empty tags. log must not be null
    /// because ToString is called on it.
    /// </summary>
    private static string BuildLog(object log, string tag1, string tag2)
    {
        string str = log.ToString();
        string strTag1 = string.Empty;
        string strTag2 = string.Empty;

        if (!String.IsNullOrEmpty(tag1))
        {
            strTag1 = string.Format("[#{0}] ", tag1);
        }

        if (!String.IsNullOrEmpty(tag2))
        {
            strTag2 = string.Format("[#{0}] ", tag2);
        }

        str = string.Format("[{0}] {1}{2}{3}\n", DateTime.Now.ToString(), strTag1, strTag2, log);
        return str;
    }

    /// <summary>
    /// The first call for a key records the time and returns "ST" with hh:mm:ss and milliseconds.
    /// The second call returns "FN key - elapsed", padded to five digits, and removes the entry, so
    /// a third call starts a new span. For example, a finish 1234 ms after the start gives "FN key
    /// - 01234".
    /// </summary>
    private static string BuildGUILog(string key, object log, string tag1, string tag2)
    {
        string strTime = string.Empty;
        DateTime dtStart;
        if (dictTime.TryGetValue(key, out dtStart))
        {
            strTime = string.Format("FN {0} - {1}", key, (DateTime.Now - dtStart).TotalMilliseconds.ToString("00000"));
            dictTime.Remove(key);
        }
        else
        {
            DateTime dtNow = DateTime.Now;
            dictTime.Add(key, dtNow);
            strTime = string.Format("ST {0}.{1}", dtNow.ToLongTimeString(), dtNow.Millisecond.ToString("000"));
        }


        // Unlike BuildLog, a null log is tolerated here.
        string str = log != null ? log.ToString() : string.Empty;
        string strTag1 = string.Empty;
        string strTag2 = string.Empty;

        if (!String.IsNullOrEmpty(tag1))
        {
            strTag1 = string.Format("[#{0}] ", tag1);
        }

        if (!String.IsNullOrEmpty(tag2))
        {
            strTag2 = string.Format("[#{0}] ", tag2);
        }

        str = string.Format("[{0}] {1}{2}{3}{4}\n", strTime, strTag1, strTag2, log, key);
        return str;
    }

    private static void LogUnity(bool isWarning, string log, UnityEngine.Object obj = null)
    {
    }

    /// <summary>
    /// Not conditional, so this always prints to the Unity console.
    /// </summary>
    public static void SyncDebug(string key, object log = null, string tag1 = "", string tag2 = "")
    {
        string logFormatStr = BuildGUILog(key, log, tag1, tag2);
        UnityEngine.Debug.Log(logFormatStr);
    }

    /// <summary>
    /// An empty message is replaced by a fixed notice. The obj test uses UnityEngine.Object's bool
    /// conversion, so a destroyed object counts as absent.
    /// </summary>
    private static void alog(string log, UnityEngine.Object obj = null)
    {
        if (string.IsNullOrEmpty(log))
        {
            UnityEngine.Debug.Log("Log is empty!");
            return;
        }
        if (obj)
        {
            UnityEngine.Debug.Log(log, obj);
        }
        else
        {
            UnityEngine.Debug.Log(log);
        }
    }

    private static void alogfile(string log)
    {
        string logPath = System.IO.Path.Combine(DocumentPath, LOG_FILE_NAME);
        System.IO.File.AppendAllText(logPath, log);
    }

    /// <summary>
    /// Shares _locker with alogDownload, so appends from different threads to either file happen
    /// one at a time.
    /// </summary>
    private static void alogsync(string log)
    {
        lock (_locker)
        {
            string logPath = System.IO.Path.Combine(DocumentPath, LOG_SYNC_FILE_NAME);
            System.IO.File.AppendAllText(logPath, log);
        }
    }

    private static void alogDownload(string log)
    {
        lock (_locker)
        {
            string logPath = System.IO.Path.Combine(DocumentPath, LOG_DOWNLOAD_FILE_NAME);
            System.IO.File.AppendAllText(logPath, log);
        }
    }

    [Conditional("DEV_LOG")]
    public static void DevLog(object msg)
    {
        UnityEngine.Debug.Log(msg);
    }

    [Conditional("DEV_LOG")]
    public static void DevLogError(object msg)
    {
        UnityEngine.Debug.LogError(msg);
    }

    [Conditional("LOG_API")]
    public static void LogApi(object log, string tag1 = "", string tag2 = "")
    {
        var str = BuildLog(log, tag1, tag2);
        alog(str);
    }

    /// <summary>
    /// Writes to PathHelper.FilePath rather than DocumentPath. Any exception is caught and dropped.
    /// </summary>
    [Conditional("LOG_FILE")]
    public static void LogFile(object msg)
    {
        if (msg == null)
        {
            return;
        }

        try
        {
            string logFilePath = Path.Combine(PathHelper.FilePath, LogFileName);
            StreamWriter writer = File.AppendText(logFilePath);
            writer.WriteLine("[{0}] {1}", DateTime.Now, msg);
            writer.Close();
        }
        catch (Exception)
        {

        }
    }

    /// <summary>
    /// Returns an empty string when the file is missing or reading fails.
    /// </summary>
    public static string LogFileContent()
    {
        try
        {
            string logFilePath = Path.Combine(PathHelper.FilePath, LogFileName);
            if (File.Exists(logFilePath))
            {
                return File.ReadAllText(logFilePath);
            }
        }
        catch (Exception)
        {

        }

        return string.Empty;
    }

    /// <summary>
    /// Enqueues lines from last to first, so dequeuing yields the newest entry first. The result is
    /// empty on a missing file or an error.
    /// </summary>
    public static Queue<string> LogFileContentQueue()
    {
        Queue<string> content = new Queue<string>();
        try
        {
            string logFilePath = Path.Combine(PathHelper.FilePath, LogFileName);
            if (File.Exists(logFilePath))
            {
                string[] lines = File.ReadAllLines(logFilePath);
                int length = lines.Length;
                for (int ii = length - 1; ii >= 0; ii--)
                {
                    content.Enqueue(lines[ii]);
                }
            }
        }
        catch (Exception)
        {

        }

        return content;
    }

    /// <summary>
    /// Deletion errors are ignored, and a missing file is a no-op.
    /// </summary>
    public static void DeleteLogFile()
    {
        try
        {
            string logFilePath = Path.Combine(PathHelper.FilePath, LogFileName);
            if (File.Exists(logFilePath))
            {
                File.Delete(logFilePath);
            }
        }
        catch (Exception)
        {

        }
    }
}
