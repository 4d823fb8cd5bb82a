/*
 * Calls ZMadIN on the ZZUserInput of the object named Z_GameController_talk when the animator
 * enters this state, and ZMadOUT on that same instance when it exits.
 */
using UnityEngine;

public class ZZAmadlights : StateMachineBehaviour {

	private ZZUserInput 	zscriptUserinput;
	private GameObject  	zoGObj;


	public override void OnStateEnter(Animator zzanim, AnimatorStateInfo stateInfo, int layerIndex) {
		zoGObj = GameObject.Find("Z_GameController_talk");
		zscriptUserinput = zoGObj.GetComponent<ZZUserInput>();
		zscriptUserinput.ZMadIN();

	}
	public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) {
		zscriptUserinput.ZMadOUT();
	}
}
