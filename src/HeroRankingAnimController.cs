public partial class HeroRankingAnimController
{
}
