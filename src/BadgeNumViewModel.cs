/*
 * Concrete subclass of BadgeNumViewModelBase with only a pass-through constructor.
 */
using UnityEngine;

public class BadgeNumViewModel : BadgeNumViewModelBase {
    
    public BadgeNumViewModel(string id) : 
            base(id) {
    }
}
