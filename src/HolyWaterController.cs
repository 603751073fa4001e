public partial class HolyWaterController
{
}
