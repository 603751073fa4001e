/*
 * Carries no properties, only a ChangeShopTab signal whose commands hold a ShopTabType argument.
 * Bind creates the signal, which ExecuteChangeShopTab needs, and FillCommands registers it.
 */
using System.Collections.Generic;
using uFrame.MVVM;
using UniRx;
using uFrame.Attributes;
using uFrame.MVVM.ViewModels;

public  class ShopMenuViewModelBase : ViewModel  {
        private Signal<ChangeShopTabCommand> _ChangeShopTab;

    
        public ShopMenuViewModelBase(string id) : base(id){}
    
    


        public virtual Signal<ChangeShopTabCommand> ChangeShopTab
        {
            get { return _ChangeShopTab; }
            set { _ChangeShopTab = value; }
        }


        public override void Bind()
        {
            base.Bind();
            ChangeShopTab = new Signal<ChangeShopTabCommand>(this);
    
        }

        public virtual void ExecuteChangeShopTab(ShopTabType argument)
        {
             // Each call wraps the given tab value in a new command's Argument and pushes it to
             // the signal.
             ChangeShopTab.OnNext(new ChangeShopTabCommand() {Argument = argument });
        }

        protected override void FillCommands(List<ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
            // ParameterType ShopTabType matches the argument that ExecuteChangeShopTab packs into
            // the command.
            list.Add(new ViewModelCommandInfo("ChangeShopTab", ChangeShopTab) { ParameterType = typeof (ShopTabType)});
        }

        protected override void FillProperties(List<ViewModelPropertyInfo> list)
        {
             base.FillProperties(list);
        }





}
