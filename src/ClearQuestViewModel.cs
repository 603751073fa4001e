/*
 * Concrete clear-quest view model with a quest type and one-shot yes and no callbacks.
 */
using UnityEngine;
using System;



public class ClearQuestViewModel : ClearQuestViewModelBase {
    
    public QuestType QuestType;
    
    public System.Action OnYes;
    
    public System.Action OnNo;
    
    public ClearQuestViewModel(string id) : 
            base(id) {
    }
        
    /// <summary>
    /// Runs OnNo once and then clears it, so later calls do nothing until a new callback is
    /// assigned.
    /// </summary>
    public void ExecuteOnNo() {
        if (this.OnNo != null){
            this.OnNo();
            this.OnNo = null;
        }
    }
    
    public void ExecuteOnYes() {
        if (this.OnYes != null)
        {
            this.OnYes();
            this.OnYes = null;
        }
    }
}
