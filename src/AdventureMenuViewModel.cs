/*
 * Concrete subclass of AdventureMenuViewModelBase that adds nothing beyond a pass-through
 * constructor.
 */
using UnityEngine;

public class AdventureMenuViewModel : AdventureMenuViewModelBase {
    
    public AdventureMenuViewModel(string id) : 
            base(id) {
    }
}
