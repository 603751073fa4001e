/// <summary>
/// Embedded position with x, y and a scale, each parsed from the dictionary key of the same name.
/// </summary>
public class PositionEmbedded : BaseModel {
	public float x { get; private set; }
	public float y { get; private set; }
	public float scale { get; private set; }

	public override void ParseDict (System.Collections.Generic.Dictionary<string, object> dict) {
		x 		= Parser.GetFloat(dict, "x");
		y 		= Parser.GetFloat(dict, "y");
		scale 	= Parser.GetFloat(dict, "scale");
	}
}
