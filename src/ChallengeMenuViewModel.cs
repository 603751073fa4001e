/*
 * Concrete subclass of ChallengeMenuViewModelBase with only a pass-through constructor.
 */
using UnityEngine;

public class ChallengeMenuViewModel : ChallengeMenuViewModelBase {
    
    public ChallengeMenuViewModel(string id) : 
            base(id) {
    }
}
