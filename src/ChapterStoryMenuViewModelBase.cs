/*
 * Holds the reactive state and commands of a chapter story menu: a current part, a documentary
 * record, a collection of part view models, and four parameterless command signals. Bind creates
 * every signal, holder and the collection, and all seven backing fields stay null until it runs.
 * Each Execute method pushes a fresh command object through its signal. FillCommands and
 * FillProperties hand those same objects to uFrame's metadata lists, so both must run after Bind.
 */
using System.Collections.Generic;
using uFrame.MVVM.ViewModels;
using UniRx;

public class ChapterStoryMenuViewModelBase : ViewModel {
	/// <summary>
	/// Holder object for the current part; CurrentPart reads and writes its Value, while
	/// CurrentPartProperty exposes the holder itself.
	/// </summary>
	private P<PartStoryViewModel> _CurrentPartProperty;
	private P<MasterDocumentary> _DocumentaryProperty;
	private ModelCollection<PartStoryViewModel> _Parts;
	private Signal<LoadChapterStoryMenuCommand> _LoadChapterStoryMenu;
	private Signal<ShowNextPartStoryCommand> _ShowNextPartStory;
	private Signal<AskForNextPartStoryCommand> _AskForNextPartStory;
	private Signal<ViewChapterStoryCommand> _ViewChapterStory;
	public ChapterStoryMenuViewModelBase (string id) : base(id)
	{
	}
	/// <summary>
	/// Replacing the holder swaps the object, not its value, so code already holding the old holder
	/// keeps seeing the old one.
	/// </summary>
	public virtual P<PartStoryViewModel> CurrentPartProperty
	{
		get {
			return _CurrentPartProperty;
		}
		set {
			_CurrentPartProperty = value;
		}
	}
	public virtual P<MasterDocumentary> DocumentaryProperty
	{
		get {
			return _DocumentaryProperty;
		}
		set {
			_DocumentaryProperty = value;
		}
	}
	/// <summary>
	/// Goes through CurrentPartProperty.Value, so reading or writing it before Bind dereferences a
	/// null holder and throws NullReferenceException.
	/// </summary>
	public virtual PartStoryViewModel CurrentPart
	{
		get {
			return CurrentPartProperty.Value;
		}
		set {
			CurrentPartProperty.Value = value;
		}
	}
	public virtual MasterDocumentary Documentary
	{
		get {
			return DocumentaryProperty.Value;
		}
		set {
			DocumentaryProperty.Value = value;
		}
	}
	public virtual ModelCollection<PartStoryViewModel> Parts
	{
		get {
			return _Parts;
		}
		set {
			_Parts = value;
		}
	}
	public virtual Signal<LoadChapterStoryMenuCommand> LoadChapterStoryMenu
	{
		get {
			return _LoadChapterStoryMenu;
		}
		set {
			_LoadChapterStoryMenu = value;
		}
	}
	public virtual Signal<ShowNextPartStoryCommand> ShowNextPartStory
	{
		get {
			return _ShowNextPartStory;
		}
		set {
			_ShowNextPartStory = value;
		}
	}
	public virtual Signal<AskForNextPartStoryCommand> AskForNextPartStory
	{
		get {
			return _AskForNextPartStory;
		}
		set {
			_AskForNextPartStory = value;
		}
	}
	public virtual Signal<ViewChapterStoryCommand> ViewChapterStory
	{
		get {
			return _ViewChapterStory;
		}
		set {
			_ViewChapterStory = value;
		}
	}
	/// <summary>
	/// Creates every signal and holder, naming each holder with the same string as its plain-value
	/// property. A second call would replace them all with fresh objects, so subscriptions made on
	/// the earlier ones would no longer see new values.
	/// </summary>
	public override void Bind () {
		base.Bind();
		LoadChapterStoryMenu = new Signal<LoadChapterStoryMenuCommand>(this);;
		ShowNextPartStory = new Signal<ShowNextPartStoryCommand>(this);;
		AskForNextPartStory = new Signal<AskForNextPartStoryCommand>(this);;
		ViewChapterStory = new Signal<ViewChapterStoryCommand>(this);;
		_CurrentPartProperty = new P<PartStoryViewModel>(this, "CurrentPart");
		_DocumentaryProperty = new P<MasterDocumentary>(this, "Documentary");
		_Parts = new ModelCollection<PartStoryViewModel>(this,"Parts");
	}
	/// <summary>
	/// Sends a new, empty LoadChapterStoryMenuCommand to the signal's subscribers; the other three
	/// Execute methods below follow the same pattern for their own signals.
	/// </summary>
	public virtual void ExecuteLoadChapterStoryMenu(){
		LoadChapterStoryMenu.OnNext(new LoadChapterStoryMenuCommand() {
		});
	}
	public virtual void ExecuteShowNextPartStory(){
		ShowNextPartStory.OnNext(new ShowNextPartStoryCommand() {
		});
	}
	public virtual void ExecuteAskForNextPartStory(){
		AskForNextPartStory.OnNext(new AskForNextPartStoryCommand() {
		});
	}
	public virtual void ExecuteViewChapterStory(){
		ViewChapterStory.OnNext(new ViewChapterStoryCommand() {
		});
	}
	/// <summary>
	/// Registers each command under its property name with ParameterType void, matching the
	/// field-less command objects that the Execute methods send.
	/// </summary>
	protected override void FillCommands (List<ViewModelCommandInfo> list) {
		base.FillCommands(list);
		list.Add(new ViewModelCommandInfo("LoadChapterStoryMenu", LoadChapterStoryMenu) { ParameterType = typeof(void) });
		list.Add(new ViewModelCommandInfo("ShowNextPartStory", ShowNextPartStory) { ParameterType = typeof(void) });
		list.Add(new ViewModelCommandInfo("AskForNextPartStory", AskForNextPartStory) { ParameterType = typeof(void) });
		list.Add(new ViewModelCommandInfo("ViewChapterStory", ViewChapterStory) { ParameterType = typeof(void) });
	}
	/// <summary>
	/// The first flag is true for the view-model holder and the collection and false for the
	/// documentary record; the second flag is true only for the Parts collection.
	/// </summary>
	protected override void FillProperties (List<ViewModelPropertyInfo> list) {
		base.FillProperties(list);
		list.Add(new ViewModelPropertyInfo(_CurrentPartProperty, true, false, false, false));
		list.Add(new ViewModelPropertyInfo(_DocumentaryProperty, false, false, false, false));
		list.Add(new ViewModelPropertyInfo(_Parts, true, true, false, false));
	}
}
