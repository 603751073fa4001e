/*
 * Holds a chapter's selection flag and documentary record as reactive holders, plus one
 * SelectThisChapter signal. Bind must run first, because the holders and the signal stay null
 * until it creates them.
 */
using System.Collections.Generic;
using uFrame.MVVM.ViewModels;
using UniRx;

public class ChapterViewModelBase : ViewModel {
	private P<bool> _IsSelectProperty;
	private P<MasterDocumentary> _DocumentaryProperty;
	private Signal<SelectThisChapterCommand> _SelectThisChapter;
	public ChapterViewModelBase (string id) : base(id)
	{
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
	/// Reads and writes IsSelectProperty.Value, so it throws NullReferenceException if used before
	/// Bind.
	/// </summary>
	public virtual bool IsSelect
	{
		get {
			return IsSelectProperty.Value;
		}
		set {
			IsSelectProperty.Value = value;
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
	public virtual Signal<SelectThisChapterCommand> SelectThisChapter
	{
		get {
			return _SelectThisChapter;
		}
		set {
			_SelectThisChapter = value;
		}
	}
	public override void Bind () {
		base.Bind();
		SelectThisChapter = new Signal<SelectThisChapterCommand>(this);;
		_IsSelectProperty = new P<bool>(this, "IsSelect");
		_DocumentaryProperty = new P<MasterDocumentary>(this, "Documentary");
	}
	/// <summary>
	/// Pushes a new, empty SelectThisChapterCommand to whatever has subscribed to
	/// SelectThisChapter.
	/// </summary>
	public virtual void ExecuteSelectThisChapter(){
		SelectThisChapter.OnNext(new SelectThisChapterCommand() {
		});
	}
	protected override void FillCommands (List<ViewModelCommandInfo> list) {
		base.FillCommands(list);
		list.Add(new ViewModelCommandInfo("SelectThisChapter", SelectThisChapter) { ParameterType = typeof(void) });
	}
	protected override void FillProperties (List<ViewModelPropertyInfo> list) {
		base.FillProperties(list);
		// Both entries use all-false flags, unlike the view-model and collection entries that the
		// menu view models register.
		list.Add(new ViewModelPropertyInfo(_IsSelectProperty, false, false, false, false));
		list.Add(new ViewModelPropertyInfo(_DocumentaryProperty, false, false, false, false));
	}
}
