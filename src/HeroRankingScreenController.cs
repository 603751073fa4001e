public partial class HeroRankingScreenController
{
}
