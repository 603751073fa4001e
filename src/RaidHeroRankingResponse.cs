/*
 * Reuses the ArenaHeroRankingResponse parsing, unchanged, for raid hero rankings.
 */
using com.lanbeto.aya2.flatbuffers.api;

public class RaidHeroRankingResponse : ArenaHeroRankingResponse
{

}
