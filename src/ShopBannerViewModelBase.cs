/*
 * Wraps a single MasterShopBanner value in an observable property, with no commands. Bind creates
 * the wrapper, after which Banner reads and writes it and FillProperties reports it.
 */
using System.Collections.Generic;
using uFrame.MVVM;
using UniRx;
using uFrame.Attributes;
using uFrame.MVVM.ViewModels;

public  class ShopBannerViewModelBase : ViewModel  {
        private P<MasterShopBanner> _BannerProperty;


        public ShopBannerViewModelBase(string id) : base(id){}
    
        public virtual P<MasterShopBanner> BannerProperty
        {
            get { return _BannerProperty; }
            set { _BannerProperty = value; }
        }   
        /// <summary>
        /// Forwards to BannerProperty.Value, so Bind must have run first.
        /// </summary>
        public virtual MasterShopBanner Banner
        {
            get { return BannerProperty.Value; }
            set { BannerProperty.Value = value; }
        }



        public override void Bind()
        {
            base.Bind();

            // The name matches the Banner accessor.
            _BannerProperty = new P<MasterShopBanner>(this, "Banner");
        }




        protected override void FillCommands(List<ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
        }

        protected override void FillProperties(List<ViewModelPropertyInfo> list)
        {
             base.FillProperties(list);
            // The only registered property, with all flags false.
            list.Add(new ViewModelPropertyInfo(_BannerProperty, false , false, false ,false ));
        }






}
