/*
 * Raises the ShowMenuBattle tutorial trigger whenever its animator state is entered.
 */
using UnityEngine;

public class ChallengeMenuEndState : StateMachineBehaviour {

	public override void OnStateEnter (Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
	{
		TutorialTriggers.Set (TutorialTrigger.ShowMenuBattle);
	}
}
