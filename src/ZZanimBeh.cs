using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// Holds the character's mood and maps it onto Animator parameters and layer weights every frame.
/// Happy and Angry are meant to stay within -1..1.
/// </summary>
public class ZZanimBeh : MonoBehaviour {

	public Animator zzanim = null;
	public AnimatorStateInfo zanimatorInfo;

	public float zFacialAngry;
	public float zFacialHappy;
	public int zBodyAB;

	public Image zDisplayEmoCursor; 
	public float zxdefaultWeight = .5f;
	/// <summary>
	/// A step of 0.25 takes 8 steps to go from -1 to 1.
	/// </summary>
	public float zFacialGrade = 0.25f;
	/// <summary>
	/// Mood 0.5 puts the mood cursor 15 pixels from its centre.
	/// </summary>
	private float zemoToPix = 30f;
	
	void Start () {
		zzanim 	= GetComponent<Animator>();
		zanimatorInfo = zzanim.GetCurrentAnimatorStateInfo(0); //Layer0
	}
	
	void Update () {
		ZLimitFEmo();
		zTriggerBody();
		zTagToLayerWeight(); // Each Tag has a different LayerWeightFace/Body
		zPlayEmo();
		zEmoDisplay();
	}
	
	//emo limits manual changes
	private void ZLimitFEmo(){	
		// Angry and Happy are each brought back within -1..1 in the same frame.
		if(zFacialAngry > 1){zFacialAngry = 1;}
		else if(zFacialAngry < -1){zFacialAngry = -1;}
		if(zFacialHappy > 1){zFacialHappy = 1;}
		else if(zFacialHappy < -1){zFacialHappy = -1;}
	}

	
	//TagState to Layers Weight
	private void zTagToLayerWeight(){
		// The Animator controller must have layers 1 and 2. Untagged states give layer 2 a weight
		// of zxdefaultWeight plus 0.2, which is 0.7 by default.
		zanimatorInfo = zzanim.GetCurrentAnimatorStateInfo(0);
        if (zanimatorInfo.tagHash == Animator.StringToHash("x"))
		{
			zzanim.SetLayerWeight(1, 0f);
			zzanim.SetLayerWeight(2, 0f);
		}
		else if (zanimatorInfo.tagHash == Animator.StringToHash("y"))
		{
			zzanim.SetLayerWeight(1, 1f);
			zzanim.SetLayerWeight(2, .5f);
		}
		else if (zanimatorInfo.tagHash == Animator.StringToHash("z"))
		{
			zzanim.SetLayerWeight(1, 1f);
			zzanim.SetLayerWeight(2, .25f);
		}
		else 
		{
			zzanim.SetLayerWeight(1, 1f);
			zzanim.SetLayerWeight(2, zxdefaultWeight + .2f);
		}
	}


	//BODY TRIGGER EMO
	private void zTriggerBody(){
		//trigger body-happy
		if(zFacialHappy>= .2){
			zzanim.SetBool("zbemoHappy", true);
			zzanim.SetBool("zbemoSad", false);
		}
		else if(zFacialHappy <= -.2){
			zzanim.SetBool("zbemoHappy", false);
			zzanim.SetBool("zbemoSad", true);
		}
		else{
			zzanim.SetBool("zbemoHappy", false);
			zzanim.SetBool("zbemoSad", false);
		}
		
		//trigger body-angry
		//changes surprise to angry because reverse index
		if(zFacialAngry>= .2){
			zzanim.SetBool("zbemoAngry", false);
			zzanim.SetBool("zbemoSurprise", true);
		}
		else if(zFacialAngry <= -.2){
			zzanim.SetBool("zbemoAngry", true);
			zzanim.SetBool("zbemoSurprise", false);

		}
		else{
			zzanim.SetBool("zbemoAngry", false);
			zzanim.SetBool("zbemoSurprise", false);
		}
	}

	private void zPlayEmo(){
		zzanim.SetInteger("zintAB", zBodyAB);
		zzanim.SetFloat("FacialHappy", zFacialHappy);
		zzanim.SetFloat("FacialAngry", zFacialAngry);
	}

	private void zEmoDisplay() {
		zDisplayEmoCursor.transform.localPosition = new Vector3(zFacialHappy*zemoToPix, zFacialAngry*zemoToPix, 0f); 
	}


	//events anims
	
	//trigger win/Xmad/salute/

	public void ZWin(){
		// The trigger is set once the dance controller loaded from Resources is in place, since a
		// new controller brings its own parameters.
		zzanim.runtimeAnimatorController = Resources.Load("YzolfoDance50") as RuntimeAnimatorController;
		zzanim.SetTrigger("ztWIN");
	}

	//triggered by keyboard
	public void ZMadness(){
		zzanim.SetTrigger("ztemoX");
	}


	//triggered by UserInputes && Emotional component
	public void ZSalute(){
		zzanim.SetTrigger("ztemoSalute");
	}

	public void ZReact(){
		zzanim.SetTrigger("ztReact");
	}
	



	//triggered by Emotional component on mistakes or lucky finds
	public void ZHappier(){
		zFacialHappy = zFacialHappy + zFacialGrade;
	}
	public void ZSadder(){
		zFacialHappy = zFacialHappy - zFacialGrade;
	}
	public void ZSurpriser(){
		zFacialAngry = zFacialAngry + zFacialGrade;
	}
	public void ZAngrier(){
		zFacialAngry = zFacialAngry - zFacialGrade;
	}





	// TRIGGERED BY ANIMATION EVENT
	//animation events change trigger A
	public void ZStartEmo(){
		zBodyAB = 1;
	}
	
	//triggered by random timer
	public void ZInterest(){
		zBodyAB = 2;
	}

	public void ZRandomEmo(){
		// One random shift moves Angry and Happy by the same amount in opposite directions. The
		// result may leave -1..1 until the clamp in Update.
		float zRandomEmoChange = Random.Range(-1f, 1f) ;
		zFacialAngry = zFacialAngry + zRandomEmoChange;
		zFacialHappy = zFacialHappy - zRandomEmoChange;
		Debug.Log("random emo: "+zRandomEmoChange + " - H="+zFacialHappy + " A=" + zFacialAngry);
	}

	public void ZTalkToMe(){
		zzanim.SetTrigger("ztemoTalk");
	}

	public void ZWaitSulky(){
		zFacialHappy = zFacialHappy - zFacialGrade;
		zFacialAngry = zFacialAngry - zFacialGrade;
	}
	public void ZWaitAngry(){
		zFacialHappy = 0;
		zFacialAngry = zFacialAngry - zFacialGrade;
	}
	public void ZWaitNeutral(){
		zFacialHappy = 0;
		zFacialAngry = 0;
	}	
}
