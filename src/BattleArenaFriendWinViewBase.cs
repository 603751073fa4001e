/*
 * A win popup base for the arena friend battle, tied to BattleWinViewModel: ViewModelType names
 * that type, BattleWin casts the bound view model to it, and the rest defers to
 * BattleEndStatusView.
 */
using System;
using uFrame.MVVM.ViewModels;

public class BattleArenaFriendWinViewBase : BattleEndStatusView {
    
    public override string DefaultIdentifier {
        get {
            return base.DefaultIdentifier;
        }
    }
    
    public override Type ViewModelType {
        get {
            return typeof(BattleWinViewModel);
        }
    }
    
    public BattleWinViewModel BattleWin {
        get {
            return ((BattleWinViewModel)(ViewModelObject));
        }
    }
    
    protected override void InitializeViewModel(ViewModel model) {
        base.InitializeViewModel(model);
    }
    
    public override void Bind() {
        base.Bind();
    }
}
