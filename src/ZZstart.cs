/*
 * Sets up the intro: on wake it tints the temple to its start colour and removes two layers from
 * the light's culling mask. On Start, a timer focuses the input field after 12 seconds, and after
 * 16 it hides the image, sets the prompt and starts the character's first body state.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class ZZstart : MonoBehaviour {

	public ZZanimBeh zscriptBeh;
	public ZZenvirReact zscriptEnvirReact;
	public InputField zzInputField;
	public Text zzUserDisplayText;
	public Text zzUserPlaceholder;
	public Image zzUserDisplayImage;
	public Light yDirLight;

	private float zTimeTemp;

	void Awake(){
		zscriptEnvirReact.ZTColorStart();
		// Clearing these bits stops the light from affecting the layers until ZYmain sets them
		// again.
		yDirLight.cullingMask 	&= ~(1 << LayerMask.NameToLayer("animated"));
		yDirLight.cullingMask 	&= ~(1 << LayerMask.NameToLayer("z-furniture"));
	}

	void Start () {
		StartCoroutine (ZStartAfterIntro());
	}
	

	void Update () {}



	private IEnumerator ZStartAfterIntro () {
		zTimeTemp = (int)Time.time; // how much after you re-enter, cause yield
		yield return new WaitForSeconds (8f);
		zTimeTemp = (int)Time.time;
		yield return new WaitForSeconds (4f);
		zzInputField.ActivateInputField();
		yield return new WaitForSeconds (4f);
		zzUserDisplayImage.enabled = false;
		zzUserPlaceholder.text = "Tell me your story!";
		zTimeTemp = (int)Time.time;
		// Sets zBodyAB to 1, which ZZanimBeh passes to the animator.
		zscriptBeh.ZStartEmo ();
	}
}
