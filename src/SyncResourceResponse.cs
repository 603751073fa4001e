/*
 * Holds one page of a resource sync: the raw resources entries, left as untyped objects, plus
 * paging fields. NextSegment comes from segmentKey and EndOfData from endOfData, while DataSize is
 * read from pageSize, DataTotal from resourceTotal and RemainData from remainResourceTotal.
 */
using System.Collections.Generic;

public class SyncResourceResponse : ApiResponse {
    public List<object> DataList {
        get;
        private set;
    }

    public long DataSize {
        get;
        private set;
    }

    public long DataTotal {
        get;
        private set;
    }

    public long RemainData {
        get;
        private set;
    }

    public long NextSegment {
        get;
        private set;
    }

    public bool EndOfData {
        get;
        private set;
    }

    public override void ParseData(Dictionary<string, object> body) {
        DataList = Parser.GetList(body, "resources");
        NextSegment = Parser.GetLong(body, "segmentKey");
        EndOfData = Parser.GetBool(body, "endOfData");
        DataTotal = Parser.GetLong(body, "resourceTotal");
        DataSize = Parser.GetLong(body, "pageSize");
        RemainData = Parser.GetLong(body, "remainResourceTotal");
    }
}
