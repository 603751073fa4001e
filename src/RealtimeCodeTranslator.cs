/*
 * Maps a few realtime error codes to text; Translate(404) gives Not found!, and an unlisted code
 * such as 2 gives realtime error code: 2.
 */
using System.Collections.Generic;

public class RealtimeCodeTranslator : Service<RealtimeCodeTranslator>
{
    private Dictionary<int, string> dict = new Dictionary<int, string>();
    public RealtimeCodeTranslator()
    {
        dict.Add(30, "Disconnect!");
        dict.Add(31, "Time Out!");
        dict.Add(404, "Not found!");
        dict.Add(509, "Invalid msg!");
        dict.Add(1, "auth fail!");
    }
    public string Translate(int code)
    {
        if (dict.ContainsKey(code))
        {
            return dict[code];
        }
        return "realtime error code: " + code;
    }
}
