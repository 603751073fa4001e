/// <summary>
/// Point with x, y and z floats, each read by its own key in ParseDict.
/// </summary>
public class MasterPoint : BaseModel {
	public float x { get; private set; }
	public float y { get; private set; }
	public float z { get; private set; }

	public override void ParseDict (System.Collections.Generic.Dictionary<string, object> dict) {
		x 	= Parser.GetFloat(dict, "x");
		y 	= Parser.GetFloat(dict, "y");
		z 	= Parser.GetFloat(dict, "z");
	}
}
