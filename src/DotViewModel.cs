/*
 * Concrete subclass of DotViewModelBase with only a pass-through constructor.
 */
using UnityEngine;

public class DotViewModel : DotViewModelBase {
    
    public DotViewModel(string id) : 
            base(id) {
    }
}
