public partial class HeroInBagController
{
}
