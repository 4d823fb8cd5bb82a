/*
 * Drives an eye widget and a camera from one invisible cursor, whose local position is the shared
 * state every method reads and writes. A mouse drag (YbeginDrag, then YonDrag), the arrow keys and
 * the D/C keys move that cursor. The cursor's x and y become camera yaw and pitch in YprocessCam.
 * Each frame YeyeFollow reads the cursor back to turn the eyeball and iris, so anything that moves
 * the cursor, including YYcamControls calling YprocessPix, makes the eye follow. YbeginDrag must
 * run before YonDrag so the offsets are set.
 */
using UnityEngine;

public class YYuiDragOrbitEye : MonoBehaviour {

	public Camera yCam;

	//limitation mouse mem ui
	public float 	yxMaxMove 		= 30f;
	/// <summary>
	/// Upper bound, in degrees, for the pitch of the camera, the eyeball and the iris.
	/// </summary>
	public float 	yxMaxRotY 		= 60f;

	private float 	yxOffsetX;
	private float 	yxOffsetY;
	private float 	yxNewPixelX;
	private float 	yxNewPixelY;

	private float 	yxCamRotH;
	private float 	yxCamRotV;
	
	private float 	yxUIeyeRotH;
	private float 	yxUIeyeRotV;
	private float 	yxUIeyeIrisRotH;
	private float 	yxUIeyeIrisRotV;

	//mem move cursor invisible
	public GameObject 	yUIeye;
	public GameObject 	yUIeyeIris;
	public GameObject 	yUIcursorInvisible;

	void Awake(){}
	
	void Update(){
		YinputKeysR();
		YeyeFollow();
	}


	public void YbeginDrag(){
		// Storing cursor minus mouse lets YonDrag add the current mouse position back without the
		// cursor jumping: cursor 10 and mouse 400 give -390, so a mouse at 405 puts the cursor at
		// 15.
		yxOffsetX 	= yUIcursorInvisible.transform.localPosition.x-Input.mousePosition.x;
		yxOffsetY 	= yUIcursorInvisible.transform.localPosition.y-Input.mousePosition.y;
	}
	public void YonDrag(){
		yxNewPixelX 		= Mathf.Clamp(yxOffsetX+Input.mousePosition.x, -yxMaxMove, yxMaxMove);
		// X and Y are clamped here, so both stay within plus or minus yxMaxMove.
		yxNewPixelY 		= Mathf.Clamp(yxOffsetY+Input.mousePosition.y, -yxMaxMove, yxMaxMove);
		YprocessPix(yxNewPixelX, yxNewPixelY);
		YprocessCam(yxNewPixelX, yxNewPixelY);
	}
	/// <summary>
	/// Only x is recentred; y is kept, and the camera is not touched, so the view stays put while
	/// the eye drifts back to horizontal centre.
	/// </summary>
	public void YendDrag(){
		yxNewPixelX = 0f;
		YprocessPix(yxNewPixelX, yxNewPixelY);
	}
	public void YeyeFollow(){
		YprocessEyeBall(yUIcursorInvisible.transform.localPosition.x, yUIcursorInvisible.transform.localPosition.y, 1f, 0.9f);
		YprocessEyeIris(yUIcursorInvisible.transform.localPosition.x, yUIcursorInvisible.transform.localPosition.y, 0.5f, 0.6f);
	}


	//YprocessPix from Mouse-cursor
	public void YprocessPix(float yyMoveX, float yyMoveY){
		// Only x is clamped here; callers clamp y themselves before passing it.
		yUIcursorInvisible.transform.localPosition = new Vector3(Mathf.Clamp(yyMoveX, -yxMaxMove, yxMaxMove), yyMoveY, 0f);
	}

	//YprocessCam like YprocessEyeBall but with camY
	public void YprocessCam(float yyMoveX, float yyMoveY){
		// Yaw adds to the camera's current yaw, so a cursor held at x 30 adds 3 degrees on every
		// call; pitch is absolute: y 27 gives -30, clamped to ±yxMaxRotY.
		yxCamRotH = yCam.transform.rotation.eulerAngles.y + (yyMoveX/10f);

		yxCamRotV = Mathf.Clamp(-yyMoveY/0.9f, -yxMaxRotY, yxMaxRotY); 
		Quaternion targetRotationCam = Quaternion.Euler(yxCamRotV, yxCamRotH, 0f);
		yCam.transform.rotation = targetRotationCam; 
	}

	public void YprocessEyeBall(float yyMoveX, float yyMoveY, float yyDivideEyeH, float yyDivideEyeV){
		yxUIeyeRotV = Mathf.Clamp(yyMoveY/yyDivideEyeV, -yxMaxRotY, yxMaxRotY); 
		// Horizontal input is capped at ±20 and then negated, so x 30 with divisor 1 turns the
		// eyeball to -20.
		float 	yUIeyeRotH 	= Mathf.Clamp(yyMoveX, -20f, 20f);
		yxUIeyeRotH 	= -(yUIeyeRotH/yyDivideEyeH);
		Quaternion targetRotationEyeBall = Quaternion.Euler(yxUIeyeRotV, yxUIeyeRotH , 0f); 
		yUIeye.transform.localRotation = targetRotationEyeBall;
	}

	public void YprocessEyeIris(float yyMoveX, float yyMoveY, float yyDivideIrisH, float yyDivideIrisV){
		yxUIeyeIrisRotV = Mathf.Clamp(yyMoveY/yyDivideIrisV, -yxMaxRotY, yxMaxRotY);
		float 	yUIeyeIrisRotH 	= Mathf.Clamp(yyMoveX, -25f, 25f);
		yxUIeyeIrisRotH = -(yUIeyeIrisRotH/yyDivideIrisH);
		Quaternion targetRotationEyeIris = Quaternion.Euler(yxUIeyeIrisRotV, yxUIeyeIrisRotH , 0f); 
		// Sets world rotation, unlike the eyeball's localRotation, so the iris angle ignores any
		// parent rotation.
		yUIeyeIris.transform.rotation = targetRotationEyeIris;
	}

	private void YinputKeysR(){
		// Left/right and d/c are checked separately, so both axes can step in the same frame;
		// releasing any of these keys recentres x through YendDrag.
		if (Input.GetKey(KeyCode.LeftArrow))
		{
			YrotateHonly(-2f);
		}
		else if (Input.GetKey(KeyCode.RightArrow))
		{
			YrotateHonly(2f);
		}
		if (Input.GetKey("d"))
		{
			YrotateVonly(2f);
		}
		else if (Input.GetKey("c"))
		{
			YrotateVonly(-2f);
		}
		if(Input.GetKeyUp(KeyCode.LeftArrow) ||Input.GetKeyUp(KeyCode.RightArrow) ||Input.GetKeyUp("d") ||Input.GetKeyUp("c") ){
			YendDrag();
		}
	}

	public void YrotateHonly(float yfPix){
		yxNewPixelX 		= yfPix + yUIcursorInvisible.transform.localPosition.x;
		yxNewPixelY 		= yUIcursorInvisible.transform.localPosition.y;
		YprocessPix(yxNewPixelX, yUIcursorInvisible.transform.localPosition.y);
		// The camera gets the unclamped sum, while the cursor is clamped to ±yxMaxMove in
		// YprocessPix.
		YprocessCam(yxNewPixelX, yxNewPixelY);
		YprocessEyeBall(yxNewPixelX, yxNewPixelY, 1f, 0.9f);
		YprocessEyeIris(yxNewPixelX*1.2f, yxNewPixelY, 1f, 0.6f);
	}
	
	public void YrotateVonly(float yfPix){
		yxNewPixelX 		= yUIcursorInvisible.transform.localPosition.x;
		yxNewPixelY 		= Mathf.Clamp(yfPix + yUIcursorInvisible.transform.localPosition.y, -yxMaxMove, yxMaxMove);
		YprocessPix(yxNewPixelX, yxNewPixelY);
		// Passing x 0 adds nothing to the yaw, so only pitch changes.
		YprocessCam(0f, yxNewPixelY);
		YprocessEyeBall(0f, yxNewPixelY, 1f, 1f);
		YprocessEyeIris(0f, yxNewPixelY*1.4f, 0.5f, 1f);
	}
}
