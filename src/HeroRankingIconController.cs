public partial class HeroRankingIconController
{
}
