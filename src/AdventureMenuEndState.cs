/*
 * Raises the ShowAdventureMenu tutorial trigger each time its animator state is entered.
 */
using UnityEngine;

public class AdventureMenuEndState : StateMachineBehaviour {

    public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) {
        TutorialTriggers.Set(TutorialTrigger.ShowAdventureMenu);
    }
}
