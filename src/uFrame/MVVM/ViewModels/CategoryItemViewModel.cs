namespace uFrame.MVVM.ViewModels
{
	/// <summary>
	/// This file is generated once. Feel free to modify it, it will not be overwritten by uFrame
	/// </summary>
	public partial class CategoryItemViewModel : CategoryItemViewModelBase
    {
		/// <summary>
		/// Only forwards the id to the base; all state is created in Bind.
		/// </summary>
		public CategoryItemViewModel(string id) : base(id)
		{
		}
	}
}
