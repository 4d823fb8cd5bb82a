/*
 * Debug panel for ZZanimBeh: each frame it writes the happy, angry and body values into a text and
 * two sliders, then turns number and arrow keys into direct value edits, animator triggers or
 * ZZanimBeh step methods. Slider callbacks write back into ZZanimBeh and push the value to its
 * animator. Because the sliders are refreshed every frame, they also show key edits.
 */
using UnityEngine;
using UnityEngine.UI;

public class ZXouilleTempUI : MonoBehaviour {

	public ZZanimBeh 	zscriptBeh;
	public ZZUserInput zscriptUserInput;

	
	public Text 		zText; //display zparam values
	public Slider 		zSliderHS;
	public Slider 		zSliderOA;
	
	void Start(){}
	
	void Update(){
		zTextDisplay();
		zInputKeys();
	}
	
	private void zTextDisplay(){
		zText.text = "Happy = "+zscriptBeh.zFacialHappy+" / Angry = "+zscriptBeh.zFacialAngry +" State: "+zscriptBeh.zBodyAB;
		zSliderHS.value = zscriptBeh.zFacialHappy;
		zSliderOA.value = zscriptBeh.zFacialAngry;
	}
	
	//New values from sliders
	public void zUpdateSliderHS(float znewValueHS){
		zscriptBeh.zFacialHappy = znewValueHS;
		zscriptBeh.zzanim.SetFloat("FacialHappy", zscriptBeh.zFacialHappy);
	}
	public void zUpdateSliderOA(float znewValueOA){
		zscriptBeh.zFacialAngry = znewValueOA;
		zscriptBeh.zzanim.SetFloat("FacialAngry", zscriptBeh.zFacialAngry);
	}
	
	//inputs
	private void zInputKeys(){
		// Else-if chain: only the first matching key in this order is handled in a frame.
		if (Input.GetKeyDown("1"))
		{
			print(">>>> A");
			zscriptBeh.zBodyAB = 1;
		}
		else if (Input.GetKeyDown("2"))
		{
			print(">>>> B");
			zscriptBeh.zBodyAB = 2;
		}
		else if (Input.GetKeyDown("3"))
		{
			print(">>>> happy");
			// Values set here reach the animator through ZZanimBeh's own Update.
			zscriptBeh.zFacialHappy = 1f;
		}
		else if (Input.GetKeyDown("4"))
		{
			print(">>>> sad");
			zscriptBeh.zFacialHappy = -1f;
		}
		else if (Input.GetKeyDown("5"))
		{
			print(">>>> surprise");
			zscriptBeh.zFacialAngry = 1f;
		}
		else if (Input.GetKeyDown("6"))
		{
			print(">>>> angry");
			zscriptBeh.zFacialAngry = -1f;
		}
		else if (Input.GetKeyDown ("7"))
		{
			print (">>>> Xmad");
			zscriptBeh.zzanim.SetTrigger ("ztemoX");
		}
		else if (Input.GetKeyDown ("8"))
		{
			print (">>>> salute");
			zscriptBeh.zzanim.SetTrigger ("ztemoSalute");
		}
		else if (Input.GetKeyDown ("9"))
		{
			// Key 9 hands over to ZZUserInput's ZWinWin.
			zscriptUserInput.ZWinWin();
		}
		else if (Input.GetKeyDown ("down"))
		{
			// Arrows step by zFacialGrade; ZZanimBeh brings results past ±1 back into range next
			// frame.
			zscriptBeh.ZAngrier();
		}
		else if (Input.GetKeyDown ("up"))
		{
				zscriptBeh.ZSurpriser();
		}
		else if (Input.GetKeyDown ("right"))
		{
			zscriptBeh.ZHappier();	
		}
		else if (Input.GetKeyDown ("left"))
		{
			zscriptBeh.ZSadder();
		}
		else if (Input.GetKeyDown ("0"))
		{
			// Resets happiness only; anger is kept.
			zscriptBeh.zFacialHappy = 0f;
		}
	}
}
