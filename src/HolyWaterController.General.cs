public partial class HolyWaterController : HolyWaterControllerBase
{
    /// <summary>
    /// Initializes the holy water.
    /// </summary>
    /// <param name="viewModel">The view model.</param>
    public override void InitializeHolyWater(HolyWaterViewModel viewModel)
    {
        // Only the base initialization runs; this controller adds nothing.
        base.InitializeHolyWater(viewModel);
    }
}
