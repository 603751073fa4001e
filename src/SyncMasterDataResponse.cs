/*
 * Holds one page of a master data sync: the raw masterData entries, left as untyped objects, plus
 * paging fields. NextSegment comes from segmentKey and EndOfData from endOfData, while DataSize is
 * read from pageSize, DataTotal from dataTotal and RemainData from remainDataTotal.
 */
using System.Collections.Generic;

public class SyncMasterDataResponse : ApiResponse {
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
        DataList = Parser.GetList(body, "masterData");
        NextSegment = Parser.GetLong(body, "segmentKey");
        EndOfData = Parser.GetBool(body, "endOfData");
        DataTotal = Parser.GetLong(body, "dataTotal");
        DataSize = Parser.GetLong(body, "pageSize");
        RemainData = Parser.GetLong(body, "remainDataTotal");
    }
}
