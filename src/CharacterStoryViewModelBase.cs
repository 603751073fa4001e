/*
 * Holds one character's story state: four boolean flags, a UserUnlockStory record, the current
 * story view model and a story collection, plus load and select signals. Bind creates all of them.
 * Each of the six plain-value properties forwards to a holder's Value, so each throws
 * NullReferenceException until Bind has run. The Execute methods push empty commands, and
 * FillCommands and FillProperties publish the same signals and holders as metadata.
 */
using System.Collections.Generic;
using uFrame.MVVM.ViewModels;
using UniRx;

public class CharacterStoryViewModelBase : ViewModel {
	private P<bool> _IsUnlockedProperty;
	private P<bool> _IsSelectProperty;
	private P<bool> _IsViewedProperty;
	/// <summary>
	/// A boolean holder registered under the name Properties; its plain-value property is also
	/// named Properties and is a bool like the three flags above.
	/// </summary>
	private P<bool> _PropertiesProperty;
	private P<UserUnlockStory> _UserStoryProperty;
	private P<StoryViewModel> _CurrentStoryProperty;
	private ModelCollection<StoryViewModel> _Stories;
	private Signal<LoadCharacterStoryCommand> _LoadCharacterStory;
	private Signal<SelectCharacterStoryCommand> _SelectCharacterStory;
	public CharacterStoryViewModelBase (string id) : base(id)
	{
	}
	public virtual P<bool> IsUnlockedProperty
	{
		get {
			return _IsUnlockedProperty;
		}
		set {
			_IsUnlockedProperty = value;
		}
	}
	public virtual P<bool> IsSelectProperty
	{
		get {
			return _IsSelectProperty;
		}
		set {
			_IsSelectProperty = value;
		}
	}
	public virtual P<bool> IsViewedProperty
	{
		get {
			return _IsViewedProperty;
		}
		set {
			_IsViewedProperty = value;
		}
	}
	public virtual P<bool> PropertiesProperty
	{
		get {
			return _PropertiesProperty;
		}
		set {
			_PropertiesProperty = value;
		}
	}
	/// <summary>
	/// Holder for the UserUnlockStory record. FillProperties flags it false, false like the
	/// booleans, unlike the view-model holder below.
	/// </summary>
	public virtual P<UserUnlockStory> UserStoryProperty
	{
		get {
			return _UserStoryProperty;
		}
		set {
			_UserStoryProperty = value;
		}
	}
	public virtual P<StoryViewModel> CurrentStoryProperty
	{
		get {
			return _CurrentStoryProperty;
		}
		set {
			_CurrentStoryProperty = value;
		}
	}
	public virtual bool IsUnlocked
	{
		get {
			return IsUnlockedProperty.Value;
		}
		set {
			IsUnlockedProperty.Value = value;
		}
	}
	public virtual bool IsSelect
	{
		get {
			return IsSelectProperty.Value;
		}
		set {
			IsSelectProperty.Value = value;
		}
	}
	public virtual bool IsViewed
	{
		get {
			return IsViewedProperty.Value;
		}
		set {
			IsViewedProperty.Value = value;
		}
	}
	/// <summary>
	/// Forwards to PropertiesProperty.Value, so setting it changes that holder's value, not the
	/// holder itself.
	/// </summary>
	public virtual bool Properties
	{
		get {
			return PropertiesProperty.Value;
		}
		set {
			PropertiesProperty.Value = value;
		}
	}
	public virtual UserUnlockStory UserStory
	{
		get {
			return UserStoryProperty.Value;
		}
		set {
			UserStoryProperty.Value = value;
		}
	}
	public virtual StoryViewModel CurrentStory
	{
		get {
			return CurrentStoryProperty.Value;
		}
		set {
			CurrentStoryProperty.Value = value;
		}
	}
	public virtual ModelCollection<StoryViewModel> Stories
	{
		get {
			return _Stories;
		}
		set {
			_Stories = value;
		}
	}
	public virtual Signal<LoadCharacterStoryCommand> LoadCharacterStory
	{
		get {
			return _LoadCharacterStory;
		}
		set {
			_LoadCharacterStory = value;
		}
	}
	public virtual Signal<SelectCharacterStoryCommand> SelectCharacterStory
	{
		get {
			return _SelectCharacterStory;
		}
		set {
			_SelectCharacterStory = value;
		}
	}
	/// <summary>
	/// Creates two signals, six holders and one collection. The string passed to each holder equals
	/// the name of its plain-value property, including Properties.
	/// </summary>
	public override void Bind () {
		base.Bind();
		LoadCharacterStory = new Signal<LoadCharacterStoryCommand>(this);;
		SelectCharacterStory = new Signal<SelectCharacterStoryCommand>(this);;
		_IsUnlockedProperty = new P<bool>(this, "IsUnlocked");
		_IsSelectProperty = new P<bool>(this, "IsSelect");
		_IsViewedProperty = new P<bool>(this, "IsViewed");
		_PropertiesProperty = new P<bool>(this, "Properties");
		_UserStoryProperty = new P<UserUnlockStory>(this, "UserStory");
		_CurrentStoryProperty = new P<StoryViewModel>(this, "CurrentStory");
		_Stories = new ModelCollection<StoryViewModel>(this,"Stories");
	}
	/// <summary>
	/// Pushes an empty LoadCharacterStoryCommand; ExecuteSelectCharacterStory below does the same
	/// with SelectCharacterStoryCommand.
	/// </summary>
	public virtual void ExecuteLoadCharacterStory(){
		LoadCharacterStory.OnNext(new LoadCharacterStoryCommand() {
		});
	}
	public virtual void ExecuteSelectCharacterStory(){
		SelectCharacterStory.OnNext(new SelectCharacterStoryCommand() {
		});
	}
	/// <summary>
	/// Lists both signals under their property names with ParameterType void, since the commands
	/// carry no fields.
	/// </summary>
	protected override void FillCommands (List<ViewModelCommandInfo> list) {
		base.FillCommands(list);
		list.Add(new ViewModelCommandInfo("LoadCharacterStory", LoadCharacterStory) { ParameterType = typeof(void) });
		list.Add(new ViewModelCommandInfo("SelectCharacterStory", SelectCharacterStory) { ParameterType = typeof(void) });
	}
	/// <summary>
	/// The four flags and UserStory get false, false; CurrentStory gets true, false; Stories gets
	/// true, true.
	/// </summary>
	protected override void FillProperties (List<ViewModelPropertyInfo> list) {
		base.FillProperties(list);
		list.Add(new ViewModelPropertyInfo(_IsUnlockedProperty, false, false, false, false));
		list.Add(new ViewModelPropertyInfo(_IsSelectProperty, false, false, false, false));
		list.Add(new ViewModelPropertyInfo(_IsViewedProperty, false, false, false, false));
		list.Add(new ViewModelPropertyInfo(_PropertiesProperty, false, false, false, false));
		list.Add(new ViewModelPropertyInfo(_UserStoryProperty, false, false, false, false));
		list.Add(new ViewModelPropertyInfo(_CurrentStoryProperty, true, false, false, false));
		list.Add(new ViewModelPropertyInfo(_Stories, true, true, false, false));
	}
}
