/*
 * Tower continue reply; ParseData ignores the data and stores nothing.
 */
using System.Collections.Generic;

public class TowerContinueRespone : ApiResponse {
    public override void ParseData(Dictionary<string, object> data) {
    }
}
