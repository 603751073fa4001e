/*
 * Routes hero-icon clicks from the OnClickHeroReview signal to one callback supplied by the
 * caller. Each live subscription is kept in RegisterCommnad so a later call can replace it.
 */
using System;
using System.Collections.Generic;
using uFrame.MVVM.ViewModels;
using UniRx;

public class ReviewHeroesViewModel : ReviewHeroesViewModelBase
{
    
    public List<HeroIconData> HeroList = new List<HeroIconData>();
    
    /// <summary>
    /// Maps a command type to its live subscription, with at most one entry per type.
    /// </summary>
    public Dictionary<Type, IDisposable> RegisterCommnad = new Dictionary<Type, IDisposable>();
    
    public ReviewHeroesViewModel(string id) : 
            base(id)
    {
    }
    
    public void BindingClickHeroInBox(ViewModel viewModel, Action<ViewModel, HeroIconViewModel> callback)
    {
        Type key = typeof(OnClickHeroIconCommand);
        if (!(this.RegisterCommnad.ContainsKey(key)))
        {
            this.RegisterCommnad.Add(key, this.OnClickHeroReview.Subscribe(command=>
            {
                callback(viewModel, command.Argument);
            }));
        }
        else
        {
            // Disposing the old subscription first means a repeated call swaps the callback
            // instead of stacking it, so each click reaches only the latest callback.
            this.RegisterCommnad[key].Dispose();
            this.RegisterCommnad[key] = this.OnClickHeroReview.Subscribe(command=>
            {
                callback(viewModel, command.Argument);
            });
        }
    }
}
