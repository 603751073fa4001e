/*
 * Serializable pairing of a prefab id with chapter position data.
 */
using System;

[Serializable]
public class TestChapterItem
{

    public long PrefabId;
    public AdventureChapterData PositionData;
}
