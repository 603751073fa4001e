/*
 * Concrete subclass of DungeonScheduleDayButtonViewModelBase with only a pass-through constructor.
 */
using UnityEngine;

public class DungeonScheduleDayButtonViewModel : DungeonScheduleDayButtonViewModelBase {
    
    public DungeonScheduleDayButtonViewModel(string id) : 
            base(id) {
    }
}
