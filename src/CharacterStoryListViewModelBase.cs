/*
 * Holds the reactive state of a character story list: a hero category record, the current story
 * and current character view models, and collections of both, along with four parameterless
 * command signals. Bind creates every signal, holder and collection, and the plain-value
 * properties read through those holders, so nothing here may be touched before Bind. The Execute
 * methods push empty command objects through the signals. FillCommands and FillProperties publish
 * the same objects as uFrame metadata.
 */
using System.Collections.Generic;
using uFrame.MVVM.ViewModels;
using UniRx;

public class CharacterStoryListViewModelBase : ViewModel {
	/// <summary>
	/// Holder of the selected category record; Category forwards to its Value.
	/// </summary>
	private P<MasterHeroCategory> _CategoryProperty;
	private P<StoryViewModel> _CurrentStoryProperty;
	private P<CharacterStoryViewModel> _CurrentCharacterProperty;
	private ModelCollection<StoryViewModel> _Stories;
	private ModelCollection<CharacterStoryViewModel> _Characters;
	private Signal<ViewCharacterStoryCommand> _ViewCharacterStory;
	private Signal<CollectRewardCharacterStoryCommand> _CollectRewardCharacterStory;
	private Signal<LoadCharacterStoryListCommand> _LoadCharacterStoryList;
	private Signal<ShowStoryRewardReceivedCommand> _ShowStoryRewardReceived;
	public CharacterStoryListViewModelBase (string id) : base(id)
	{
	}
	public virtual P<MasterHeroCategory> CategoryProperty
	{
		get {
			return _CategoryProperty;
		}
		set {
			_CategoryProperty = value;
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
	public virtual P<CharacterStoryViewModel> CurrentCharacterProperty
	{
		get {
			return _CurrentCharacterProperty;
		}
		set {
			_CurrentCharacterProperty = value;
		}
	}
	/// <summary>
	/// Forwards to CategoryProperty.Value. Like CurrentStory and CurrentCharacter, it throws
	/// NullReferenceException before Bind has created the holder.
	/// </summary>
	public virtual MasterHeroCategory Category
	{
		get {
			return CategoryProperty.Value;
		}
		set {
			CategoryProperty.Value = value;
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
	public virtual CharacterStoryViewModel CurrentCharacter
	{
		get {
			return CurrentCharacterProperty.Value;
		}
		set {
			CurrentCharacterProperty.Value = value;
		}
	}
	/// <summary>
	/// Collection created in Bind under the name Stories. CurrentStory is a separate holder, and
	/// nothing in this class keeps it pointing at a member of this collection.
	/// </summary>
	public virtual ModelCollection<StoryViewModel> Stories
	{
		get {
			return _Stories;
		}
		set {
			_Stories = value;
		}
	}
	public virtual ModelCollection<CharacterStoryViewModel> Characters
	{
		get {
			return _Characters;
		}
		set {
			_Characters = value;
		}
	}
	public virtual Signal<ViewCharacterStoryCommand> ViewCharacterStory
	{
		get {
			return _ViewCharacterStory;
		}
		set {
			_ViewCharacterStory = value;
		}
	}
	public virtual Signal<CollectRewardCharacterStoryCommand> CollectRewardCharacterStory
	{
		get {
			return _CollectRewardCharacterStory;
		}
		set {
			_CollectRewardCharacterStory = value;
		}
	}
	public virtual Signal<LoadCharacterStoryListCommand> LoadCharacterStoryList
	{
		get {
			return _LoadCharacterStoryList;
		}
		set {
			_LoadCharacterStoryList = value;
		}
	}
	public virtual Signal<ShowStoryRewardReceivedCommand> ShowStoryRewardReceived
	{
		get {
			return _ShowStoryRewardReceived;
		}
		set {
			_ShowStoryRewardReceived = value;
		}
	}
	/// <summary>
	/// Builds four signals, three holders and two collections, naming each holder and collection
	/// after its plain-value property. Calling it again would replace them with fresh, empty
	/// objects.
	/// </summary>
	public override void Bind () {
		base.Bind();
		ViewCharacterStory = new Signal<ViewCharacterStoryCommand>(this);;
		CollectRewardCharacterStory = new Signal<CollectRewardCharacterStoryCommand>(this);;
		LoadCharacterStoryList = new Signal<LoadCharacterStoryListCommand>(this);;
		ShowStoryRewardReceived = new Signal<ShowStoryRewardReceivedCommand>(this);;
		_CategoryProperty = new P<MasterHeroCategory>(this, "Category");
		_CurrentStoryProperty = new P<StoryViewModel>(this, "CurrentStory");
		_CurrentCharacterProperty = new P<CharacterStoryViewModel>(this, "CurrentCharacter");
		_Stories = new ModelCollection<StoryViewModel>(this,"Stories");
		_Characters = new ModelCollection<CharacterStoryViewModel>(this,"Characters");
	}
	/// <summary>
	/// Sends a new ViewCharacterStoryCommand that carries no data; the next three Execute methods
	/// do the same for their own signals.
	/// </summary>
	public virtual void ExecuteViewCharacterStory(){
		ViewCharacterStory.OnNext(new ViewCharacterStoryCommand() {
		});
	}
	public virtual void ExecuteCollectRewardCharacterStory(){
		CollectRewardCharacterStory.OnNext(new CollectRewardCharacterStoryCommand() {
		});
	}
	public virtual void ExecuteLoadCharacterStoryList(){
		LoadCharacterStoryList.OnNext(new LoadCharacterStoryListCommand() {
		});
	}
	public virtual void ExecuteShowStoryRewardReceived(){
		ShowStoryRewardReceived.OnNext(new ShowStoryRewardReceivedCommand() {
		});
	}
	/// <summary>
	/// Registers all four signals under names equal to their property names, each with
	/// ParameterType void because the commands carry no fields.
	/// </summary>
	protected override void FillCommands (List<ViewModelCommandInfo> list) {
		base.FillCommands(list);
		list.Add(new ViewModelCommandInfo("ViewCharacterStory", ViewCharacterStory) { ParameterType = typeof(void) });
		list.Add(new ViewModelCommandInfo("CollectRewardCharacterStory", CollectRewardCharacterStory) { ParameterType = typeof(void) });
		list.Add(new ViewModelCommandInfo("LoadCharacterStoryList", LoadCharacterStoryList) { ParameterType = typeof(void) });
		list.Add(new ViewModelCommandInfo("ShowStoryRewardReceived", ShowStoryRewardReceived) { ParameterType = typeof(void) });
	}
	/// <summary>
	/// Category gets false, false; CurrentStory and CurrentCharacter get true, false; Stories and
	/// Characters get true, true. So the first flag marks view-model content and the second marks
	/// collections.
	/// </summary>
	protected override void FillProperties (List<ViewModelPropertyInfo> list) {
		base.FillProperties(list);
		list.Add(new ViewModelPropertyInfo(_CategoryProperty, false, false, false, false));
		list.Add(new ViewModelPropertyInfo(_CurrentStoryProperty, true, false, false, false));
		list.Add(new ViewModelPropertyInfo(_CurrentCharacterProperty, true, false, false, false));
		list.Add(new ViewModelPropertyInfo(_Stories, true, true, false, false));
		list.Add(new ViewModelPropertyInfo(_Characters, true, true, false, false));
	}
}
