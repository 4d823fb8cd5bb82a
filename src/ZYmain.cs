/*
 * Polls ZZUserInput's score and, when it reaches 11, runs the ending once: the character returns
 * to the floor, plays the win dance, the talk scripts are switched off, scene objects are swapped,
 * camera controls are enabled and the light affects two layers again.
 */
using UnityEngine;
using System.Collections;


public class ZYmain : MonoBehaviour {

	public ZZanimBeh zscriptBeh;
	public ZZUserInput zscriptUserInput;
	public ZXouilleTempUI scriptXouilleTempUI;
	public YYcamControls yscriptCamControls;
	public YYuiDragOrbitEye yscriptUIdragOrbitEye;

	public int zNewScore;
	public GameObject yZolfoPivot;

	//lighting
	public GameObject[] zoDestroy;
	public GameObject[] yoActivate;
	public Light yDirLight;
	
	void Awake(){}

	void Start(){}
	
	void Update(){
		ZcheckTalkScoreMain();
	}
	
	void OnApplicationQuit(){}
	
	private void ZcheckTalkScoreMain (){
		// 13 marks the ending as started, so the coroutine runs only once.
		if (zNewScore == 13) {return;}
		if (zNewScore == 11) {
			StartCoroutine(ZTalkWin());
			zNewScore=13;
		}
		else {
			// The copied score is checked next frame, so the ending starts one frame after zScore
			// reaches 11.
			zNewScore = zscriptUserInput.zScore;
		}
	}

	private IEnumerator ZTalkWin(){
		//dialogue finished: go back to floor
		yZolfoPivot.transform.localPosition = new Vector3(0, 0, 0);
		yield return new WaitForSeconds(0.2f);
		//goodbye position
		zscriptBeh.ZWin();
		yield return new WaitForSeconds(0.5f);

		//game OFF
		zscriptBeh.enabled = false;
		scriptXouilleTempUI.enabled = false;

		//destroy and activate gameObjects
		for(int i=0; i<zoDestroy.Length; i++){
			DestroyObject(zoDestroy[i]);
		}
		
		for(int i=0; i<yoActivate.Length; i++){
			yoActivate[i].SetActive(true);
		}

		yscriptCamControls.enabled = true;
		yscriptUIdragOrbitEye.enabled = true;
		
		//shadows Receive
		yDirLight.cullingMask |= 1 << LayerMask.NameToLayer("animated");
		yDirLight.cullingMask |= 1 << LayerMask.NameToLayer("z-furniture");


		yield return new WaitForSeconds(0.4f);

		print("end emo" );

	}

}
