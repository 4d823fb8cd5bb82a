/*
 * Chooses a random idle variant without repeats: each pick is removed from the list, and the list
 * is refilled with all 30 values once it is empty.
 */
using UnityEngine;
using System.Collections.Generic;

public class ZZArandom : StateMachineBehaviour {
	

	public List<int> zxAListChosen;

	public string zxparamName 	= "zzidle";
	public int[] zxAArray 	= new int[]{
		0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 
		10, 11, 12, 13, 14, 15, 16, 17, 18, 19,
		20, 21, 22, 23, 24, 25, 26, 27, 28, 29
	};

	public override void OnStateMachineEnter(Animator animator, int stateMachinePathHash){

		if (zxAListChosen.Count == 0){
			zxAListChosen.AddRange(zxAArray);
		}
		int zxARandom 			= Random.Range(0, zxAListChosen.Count);
		int zxARandomListint 	= zxAListChosen[zxARandom];
		zxAListChosen.RemoveAt(zxARandom);

		// Array values equal their indices, so the picked entry is set as is.
		animator.SetInteger(zxparamName, zxAArray[zxARandomListint]);
	}
}
