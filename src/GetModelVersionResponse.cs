/*
 * Builds a fresh ModelVersions map on each parse by copying every key of the reply's modelVersion
 * dictionary, converting its value with Parser.GetInt.
 */
using System.Collections.Generic;

public class GetModelVersionResponse : ApiResponse {
    public Dictionary<string, int> ModelVersions;

    public override void ParseData(Dictionary<string, object> data) {
        var dict = Parser.GetDict(data, "modelVersion");
        ModelVersions = new Dictionary<string, int>();
        foreach (var item in dict) {
            var key = item.Key;
            ModelVersions[key] = Parser.GetInt(dict, key);
        }
    }
}
