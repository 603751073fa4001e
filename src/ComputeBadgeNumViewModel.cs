/*
 * Concrete subclass of ComputeBadgeNumViewModelBase adding no members of its own.
 */
using UnityEngine;

public class ComputeBadgeNumViewModel : ComputeBadgeNumViewModelBase {
    
    public ComputeBadgeNumViewModel(string id) : 
            base(id) {
    }
}
