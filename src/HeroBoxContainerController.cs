/*
 * Connects a container to a hero box view model, preferring the shared preloaded one, and routes
 * the box's load, click and refresh events to this controller's virtual hooks. Those hooks are
 * empty here and are meant to be overridden in subclasses. Box description changes are forwarded
 * to the attached box.
 */
using UnityEngine;
public class HeroBoxContainerController : HeroBoxContainerControllerBase {
    public HeroBoxContainerController() : 
            base() {
    }

    public override void InitializeHeroBoxContainer(HeroBoxContainerViewModel viewModel) {
        base.InitializeHeroBoxContainer(viewModel);
      }

    /// <summary>
    /// Publish the OnInitBoxModel command.
    /// </summary>
    public override void OnInitBoxModel(HeroBoxContainerViewModel viewModel) {
        HeroBoxViewModel model = LayerManagerViewModel.GetCommonViewModel(PreloadScreenEnum.HeroBoxViewModel) as HeroBoxViewModel;
        // A new box is created only when no shared one exists and the container has no box yet. If
        // the container already has a box and there is no shared one, model stays null and nothing
        // is rebound.
        if (model == null && viewModel.HeroBox == null)
        {
            //create new if NULL
            model = this.CreateViewModel<HeroBoxViewModel>();
        }

        if (model != null)
        {
            // Bindings are attached only when IsDifferenceParent reports true for this container.
            if (model.IsDifferenceParent(viewModel))
            {
                model.ExecuteAttachBinding(viewModel);
                // Each binding lambda casts the container back to HeroBoxContainerViewModel before
                // calling the virtual hook, so overrides receive the typed view model.
                model.BindingLoadHeroComplete(viewModel, (container) => OnLoadHeroComplete((HeroBoxContainerViewModel)container));
                model.BindingClickHeroInBox(viewModel, (container, icon) => OnClickHeroInBox((HeroBoxContainerViewModel)container, icon));
                model.BindingRefreshHero(viewModel, (container) => OnRefreshHeroBox((HeroBoxContainerViewModel)container));
                model.CallbackRefreshData = null;
            }           

        }

        base.OnInitBoxModel(viewModel);

    }

    public virtual void LoadComponentsComplete(HeroBoxContainerViewModel viewModel)
    {
        
    }

    public virtual void OnLoadHeroComplete(HeroBoxContainerViewModel viewModel)
    {
        
    }

    public virtual void OnClickHeroInBox(HeroBoxContainerViewModel viewModel, HeroIconViewModel heroIcon)
    {
        
    }

    public virtual void OnRefreshHeroBox(HeroBoxContainerViewModel viewModel)
    {

    }

    public override void ChangeBoxDescription(HeroBoxContainerViewModel viewModel, string arg)
    {
        base.ChangeBoxDescription(viewModel, arg);
        // The description is written only when a box is attached; otherwise arg is dropped.
        if(viewModel.HeroBox != null && viewModel.HeroBox is HeroBoxViewModel)
        {
            viewModel.HeroBox.BoxDescription = arg;
        }
    }
}
