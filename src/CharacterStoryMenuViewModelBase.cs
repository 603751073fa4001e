/*
 * Exposes one collection of hero category view models and one LoadCharacterStoryMenu signal, both
 * created in Bind and null before it. ExecuteLoadCharacterStoryMenu pushes an empty command
 * through the signal.
 */
using System.Collections.Generic;
using uFrame.MVVM.ViewModels;
using UniRx;

public class CharacterStoryMenuViewModelBase : ViewModel {
	private ModelCollection<HeroCategoryViewModel> _Categories;
	private Signal<LoadCharacterStoryMenuCommand> _LoadCharacterStoryMenu;
	public CharacterStoryMenuViewModelBase (string id) : base(id)
	{
	}
	public virtual ModelCollection<HeroCategoryViewModel> Categories
	{
		get {
			return _Categories;
		}
		set {
			_Categories = value;
		}
	}
	public virtual Signal<LoadCharacterStoryMenuCommand> LoadCharacterStoryMenu
	{
		get {
			return _LoadCharacterStoryMenu;
		}
		set {
			_LoadCharacterStoryMenu = value;
		}
	}
	/// <summary>
	/// A repeated call replaces the signal and the collection, leaving earlier subscribers on the
	/// discarded objects.
	/// </summary>
	public override void Bind () {
		base.Bind();
		LoadCharacterStoryMenu = new Signal<LoadCharacterStoryMenuCommand>(this);;
		_Categories = new ModelCollection<HeroCategoryViewModel>(this,"Categories");
	}
	public virtual void ExecuteLoadCharacterStoryMenu(){
		LoadCharacterStoryMenu.OnNext(new LoadCharacterStoryMenuCommand() {
		});
	}
	protected override void FillCommands (List<ViewModelCommandInfo> list) {
		base.FillCommands(list);
		list.Add(new ViewModelCommandInfo("LoadCharacterStoryMenu", LoadCharacterStoryMenu) { ParameterType = typeof(void) });
	}
	protected override void FillProperties (List<ViewModelPropertyInfo> list) {
		base.FillProperties(list);
		// Registered with true, true, the same flags that every view-model collection in these
		// classes gets.
		list.Add(new ViewModelPropertyInfo(_Categories, true, true, false, false));
	}
}
