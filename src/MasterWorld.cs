using System.Collections.Generic;

/// <summary>
/// A world of the adventure map: its chapters in order, the background pieces of its map, and the
/// map's size and piece size that ConvertPosition turns prefab positions with.
/// </summary>
public class MasterWorld : MasterModel {
	public List<ChapterItem> Chapters { get; private set; }
	public List<long> WorldMapBackground { get; private set; }
	public int MapSizeX { get; private set; }
	public int MapSizeY { get; private set; }
	public int MapPieceX { get; private set; }
	public int MapPieceY { get; private set; }
}
