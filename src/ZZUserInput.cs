using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The talk: each line the player sends with return raises the score, makes the character react and
/// brightens the lamps and the temples. The 11th line wins the talk.
/// </summary>
public class ZZUserInput : MonoBehaviour {

	public ZZanimBeh zscriptBeh;
	public ZZenvirReact zscriptEnvirReact;
	public InputField zzInputField;

	public int zScore;

	void Update(){
		if (Input.GetKeyDown(KeyCode.Return) && zzInputField.text != "") {
			zScore = zScore + 1;
			zscriptBeh.ZReact();
			// Lamps and temples run through levels 0..6, one level every two lines.
			zscriptEnvirReact.ZLSetLevel(zScore/2);
			zscriptEnvirReact.ZTColorScale(zScore/2);
			zzInputField.text = "";
			zzInputField.ActivateInputField();
			if (zScore == 11) {ZWinWin();}
		}
	}

	public void ZWinWin(){
		zScore = 11;
		zscriptEnvirReact.ZLSetLevel(6);
		zscriptEnvirReact.ZTColorReset();
		zscriptEnvirReact.ZBarMove();
	}

	//lights response from the mad state
	public void ZMadIN(){
		zscriptEnvirReact.ZLmad();
	}

	public void ZMadOUT(){
		zscriptEnvirReact.ZLreset();
	}
}
