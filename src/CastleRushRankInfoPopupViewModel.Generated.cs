/*
 * A base view model for a rank info popup with five view-model collections and seven argument-free
 * commands. The collections are rank-point and reward lists, each in an Easy and a Normal form,
 * plus one rank-score list. Bind must run before anything else, because it creates every signal
 * and collection. The Execute methods only push a new command object into the matching signal;
 * nothing in this class fills or clears the collections. FillCommands and FillProperties expose
 * the same members to the base ViewModel in a fixed order.
 */
using System.Collections.Generic;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using UniRx;

public class CastleRushRankInfoPopupViewModelBase : uFrame.MVVM.ViewModels.ViewModel
{

    /// <summary>
    /// Two collections hold CastleRushRankPointViewModel and two hold
    /// CastleRushRewardItemViewModel, told apart by an Easy or Normal suffix. The fifth holds
    /// CastleRushRankScoreViewModel. All five stay null until Bind.
    /// </summary>
    private ModelCollection<CastleRushRankPointViewModel> _ListRankPointNormal;

    private ModelCollection<CastleRushRewardItemViewModel> _ListRewardEasy;

    private ModelCollection<CastleRushRankPointViewModel> _ListRankPointEasy;

    private ModelCollection<CastleRushRewardItemViewModel> _ListRewardNormal;

    private ModelCollection<CastleRushRankScoreViewModel> _ListRankScore;

    /// <summary>
    /// There is one signal per argument-free command, and each Execute method below feeds the
    /// signal that matches its name.
    /// </summary>
    private Signal<TestCommand> _Test;

    private Signal<LoadRankPointEasyCommand> _LoadRankPointEasy;

    private Signal<LoadRewardEasyCommand> _LoadRewardEasy;

    private Signal<LoadRewardNormalCommand> _LoadRewardNormal;

    private Signal<LoadRankScoreCommand> _LoadRankScore;

    private Signal<CloseCommand> _Close;

    private Signal<LoadRankPointNormalCommand> _LoadRankPointNormal;

    public CastleRushRankInfoPopupViewModelBase(string id) : 
            base(id)
    {
    }

    /// <summary>
    /// The setters of these collection properties replace the backing field. FillProperties lists
    /// whatever the field holds when it runs, so a collection swapped in before that call is the
    /// one that gets registered.
    /// </summary>
    public virtual ModelCollection<CastleRushRankPointViewModel> ListRankPointNormal
    {
        get
        {
            return _ListRankPointNormal;
        }
        set
        {
            _ListRankPointNormal = value;
        }
    }

    public virtual ModelCollection<CastleRushRewardItemViewModel> ListRewardEasy
    {
        get
        {
            return _ListRewardEasy;
        }
        set
        {
            _ListRewardEasy = value;
        }
    }

    public virtual ModelCollection<CastleRushRankPointViewModel> ListRankPointEasy
    {
        get
        {
            return _ListRankPointEasy;
        }
        set
        {
            _ListRankPointEasy = value;
        }
    }

    public virtual ModelCollection<CastleRushRewardItemViewModel> ListRewardNormal
    {
        get
        {
            return _ListRewardNormal;
        }
        set
        {
            _ListRewardNormal = value;
        }
    }

    public virtual ModelCollection<CastleRushRankScoreViewModel> ListRankScore
    {
        get
        {
            return _ListRankScore;
        }
        set
        {
            _ListRankScore = value;
        }
    }

    public virtual Signal<TestCommand> Test
    {
        get
        {
            return _Test;
        }
        set
        {
            _Test = value;
        }
    }

    public virtual Signal<LoadRankPointEasyCommand> LoadRankPointEasy
    {
        get
        {
            return _LoadRankPointEasy;
        }
        set
        {
            _LoadRankPointEasy = value;
        }
    }

    public virtual Signal<LoadRewardEasyCommand> LoadRewardEasy
    {
        get
        {
            return _LoadRewardEasy;
        }
        set
        {
            _LoadRewardEasy = value;
        }
    }

    public virtual Signal<LoadRewardNormalCommand> LoadRewardNormal
    {
        get
        {
            return _LoadRewardNormal;
        }
        set
        {
            _LoadRewardNormal = value;
        }
    }

    public virtual Signal<LoadRankScoreCommand> LoadRankScore
    {
        get
        {
            return _LoadRankScore;
        }
        set
        {
            _LoadRankScore = value;
        }
    }

    public virtual Signal<CloseCommand> Close
    {
        get
        {
            return _Close;
        }
        set
        {
            _Close = value;
        }
    }

    public virtual Signal<LoadRankPointNormalCommand> LoadRankPointNormal
    {
        get
        {
            return _LoadRankPointNormal;
        }
        set
        {
            _LoadRankPointNormal = value;
        }
    }

    /// <summary>
    /// Creates the seven signals through their virtual setters, then writes the five collections
    /// directly into their fields. Each collection is given the string that matches its property
    /// name. Code that reads these members before this body finishes sees null.
    /// </summary>
    public override void Bind()
    {
        base.Bind();
        this.Test = new Signal<TestCommand>(this);
        LoadRankPointEasy = new Signal<LoadRankPointEasyCommand>(this);
        LoadRewardEasy = new Signal<LoadRewardEasyCommand>(this);
        LoadRewardNormal = new Signal<LoadRewardNormalCommand>(this);
        LoadRankScore = new Signal<LoadRankScoreCommand>(this);
        Close = new Signal<CloseCommand>(this);
        LoadRankPointNormal = new Signal<LoadRankPointNormalCommand>(this);
        _ListRankPointNormal = new ModelCollection<CastleRushRankPointViewModel>(this, "ListRankPointNormal");
        _ListRewardEasy = new ModelCollection<CastleRushRewardItemViewModel>(this, "ListRewardEasy");
        _ListRankPointEasy = new ModelCollection<CastleRushRankPointViewModel>(this, "ListRankPointEasy");
        _ListRewardNormal = new ModelCollection<CastleRushRewardItemViewModel>(this, "ListRewardNormal");
        _ListRankScore = new ModelCollection<CastleRushRankScoreViewModel>(this, "ListRankScore");
    }

    /// <summary>
    /// Each Execute method builds a new, empty command and passes it to OnNext on its signal.
    /// Calling one before Bind throws, because the signal is still null.
    /// </summary>
    public virtual void ExecuteTest()
    {
        this.Test.OnNext(new TestCommand());
    }

    public virtual void ExecuteLoadRankPointEasy()
    {
        LoadRankPointEasy.OnNext(new LoadRankPointEasyCommand());
    }

    public virtual void ExecuteLoadRewardEasy()
    {
        LoadRewardEasy.OnNext(new LoadRewardEasyCommand());
    }

    public virtual void ExecuteLoadRewardNormal()
    {
        LoadRewardNormal.OnNext(new LoadRewardNormalCommand());
    }

    public virtual void ExecuteLoadRankScore()
    {
        LoadRankScore.OnNext(new LoadRankScoreCommand());
    }

    public virtual void ExecuteClose()
    {
        Close.OnNext(new CloseCommand());
    }

    public virtual void ExecuteLoadRankPointNormal()
    {
        LoadRankPointNormal.OnNext(new LoadRankPointNormalCommand());
    }

    /// <summary>
    /// Adds seven entries in the same order that Bind creates the signals. ParameterType
    /// typeof(void) marks each command as taking no argument. The entries read the signals through
    /// their virtual getters, so an override of, say, Close is what gets listed.
    /// </summary>
    protected override void FillCommands(List<ViewModelCommandInfo> list)
    {
        base.FillCommands(list);
        list.Add(new ViewModelCommandInfo("Test", this.Test) {ParameterType = typeof(void)});
        list.Add(new ViewModelCommandInfo("LoadRankPointEasy", this.LoadRankPointEasy) {ParameterType = typeof(void)});
        list.Add(new ViewModelCommandInfo("LoadRewardEasy", this.LoadRewardEasy) {ParameterType = typeof(void)});
        list.Add(new ViewModelCommandInfo("LoadRewardNormal", this.LoadRewardNormal) {ParameterType = typeof(void)});
        list.Add(new ViewModelCommandInfo("LoadRankScore", this.LoadRankScore) {ParameterType = typeof(void)});
        list.Add(new ViewModelCommandInfo("Close", this.Close) {ParameterType = typeof(void)});
        list.Add(new ViewModelCommandInfo("LoadRankPointNormal", this.LoadRankPointNormal) {ParameterType = typeof(void)});
    }

    /// <summary>
    /// Lists the five collections in field order, each with the first two flags true, whereas the
    /// single-Info view models pass all four flags false.
    /// </summary>
    protected override void FillProperties(List<ViewModelPropertyInfo> list)
    {
        base.FillProperties(list);
        list.Add(new ViewModelPropertyInfo(_ListRankPointNormal, true, true, false, false));
        list.Add(new ViewModelPropertyInfo(_ListRewardEasy, true, true, false, false));
        list.Add(new ViewModelPropertyInfo(_ListRankPointEasy, true, true, false, false));
        list.Add(new ViewModelPropertyInfo(_ListRewardNormal, true, true, false, false));
        list.Add(new ViewModelPropertyInfo(_ListRankScore, true, true, false, false));
    }
}
