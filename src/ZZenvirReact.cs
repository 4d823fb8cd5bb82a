/*
 * Drives scene reactions: it sets light levels and mad-layer weights on the light animators, fires
 * the bar stool trigger and blends temple material colours. ZTColorStart must run first, since it
 * saves the original colours that scaling and reset read.
 */
using UnityEngine;

public class ZZenvirReact : MonoBehaviour {

	public Animator[] zLights;
	public Animator zBarStool;
	private int xLevel; //temples Level for lights and colors
	
	//TEMPLE TORUS COLORS & LINEAR COLOR
	public GameObject ztemple; 
	public Material[] zmtemple;
	public Color[] zmtempleTemp;
	public Color zcolstart;
	private Color zcolreset;
	private float xWeight = 0f;
	private float zsmoothTime = .3f;
	private float zyVelocity = 1f;
	
	void Awake () {}
	
	void Start () {}
	
	void Update () {}
	
	//TEMPLE TORUS COLORS ===== COLOREFFECTS
	public void ZLSetLevel (int xLevel) {
		foreach (Animator zlight in zLights) {
			zlight.SetInteger ("zlLevel", xLevel);
		}
	}
	
	public void ZTColorStart () {
		for(int i=0; i<zmtemple.Length; i++){
			// Originals are saved before being overwritten with the start colour.
			zmtempleTemp[i] 	= zmtemple[i].color;
			zmtemple[i].color 	= zcolstart;
		}
	}

	
	public void ZTColorScale (int xLevel) {
		for(int i=0; i<zmtempleTemp.Length; i++){
			// Blends from the start colour toward the saved original in sixths: level 0 gives
			// zcolstart, 3 gives halfway, 6 gives the original.
			zmtemple[i].color = new Color (zcolstart.r + ((zmtempleTemp[i].r - zcolstart.r)/6*xLevel) , zcolstart.g + ((zmtempleTemp[i].g - zcolstart.g)/6*xLevel), zcolstart.b + ((zmtempleTemp[i].b - zcolstart.b)/6*xLevel));
		}
	}
	
	public void ZTColorReset () {
		for(int i=0; i<zmtempleTemp.Length; i++){
			zcolreset 			= zmtempleTemp[i];
			zmtemple[i].color 	= zcolreset;
		}
	}
	
	//smooth moves barstools
	public void ZBarMove () {
		zBarStool.SetTrigger ("ztWIN");
	}
	

	//lights response when User is mad
	public void ZLmad () {
		foreach (Animator zlight in zLights) {
			// Layer 1 at full weight shows the mad look; ZLreset sets it back to 0.
			xWeight = 1f;// when mad LayerWeight1
			zlight.SetLayerWeight(1, xWeight);
		}
	}

	public void ZLreset () {
		foreach (Animator zlight in zLights) {
			xWeight = 0f;
			zlight.SetLayerWeight(1, xWeight);
		}
	}

}
