using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// Free navigation for the camera this script is on. Arrow keys and the middle mouse button move it
/// along its own forward axis, the left button pans and the right button turns it. The up/down
/// arrow images mirror the current direction of travel.
/// </summary>
public class YYcamControls : MonoBehaviour {
	
	public YYuiDragOrbitEye yscriptDragOrbitEye;


	public float yTransDist = 0.2f;
	/// <summary>
	/// Travel direction: 1 forward, -1 back, 0 stopped. Update moves yTransDist per frame while it
	/// is non-zero, so speed depends on frame rate.
	/// </summary>
	private int yiTrans = 0;

	public float turnSpeed = 3.0f;		// Speed of camera turning when mouse moves in along an axis
	public float panSpeed = 2.0f;		// Speed of the camera when being panned
	public float zoomSpeed = 2.0f;		// Speed of the camera going back and forth
	private Vector3 mouseOrigin;	// Position of cursor when mouse dragging starts
	private bool isPanning;		// Is the camera being panned?
	private bool isRotating;	// Is the camera being rotated?
	private bool isZooming;		// Is the camera zooming?


	//mem UI
	public Image yUIupL;
	public Image yUIupS;
	public Image yUIdownL;
	public Image yUIdownS;

	
	void Update(){
		if (yiTrans != 0) {YcamTrans();}
		YinputKeysT();
		YYmouseNavEnable();
	}


	/// <summary>
	/// The three trigger methods are public so UI buttons can call them as well as the arrow keys.
	/// </summary>
	public void YcamTriggerTransFront(){
		yiTrans = 1;
		YuiArrowFwd();
	}
	
	public void YcamTriggerTransBack(){
		yiTrans = -1;
		YuiArrowBkwd();
	}

	public void YcamTriggerTransStop(){
		yiTrans = 0;
		YuiArrowDefault();
	}

	public void YcamTrans(){
		transform.Translate(0, 0, yiTrans*yTransDist	, Space.Self);
	}

	//arrows of Up and Down from drag
	public void YuiArrowFwd(){
		yUIupL.enabled	= true;
		yUIupS.enabled	= false;
		yUIdownL.enabled = false;
		yUIdownS.enabled = true;
	}


	public void YuiArrowBkwd(){
		yUIupL.enabled	= false;
		yUIupS.enabled	= true;
		yUIdownL.enabled = true;
		yUIdownS.enabled = false;
	}

	public void YuiArrowDefault(){
		yUIupL.enabled	= false;
		yUIupS.enabled	= true;
		yUIdownL.enabled = false;
		yUIdownS.enabled = true;
	}

	/// <summary>
	/// Up wins over Down when both are held. Releasing one arrow while the other is still held
	/// keeps moving in the held direction instead of stopping.
	/// </summary>
	private void YinputKeysT(){
		if (Input.GetKey(KeyCode.UpArrow))
		{
			YcamTriggerTransFront();
		}
		else if (Input.GetKey(KeyCode.DownArrow))
		{
			YcamTriggerTransBack();
		}
		else if(Input.GetKeyUp(KeyCode.UpArrow) ||Input.GetKeyUp(KeyCode.DownArrow) ){
			YcamTriggerTransStop();
		}
	}



	public void YYmouseNavDisable(){
		isPanning 	= false;
		isRotating 	= false;
		isZooming	= false;
	}
	/// <summary>
	/// Pulls the on-screen eye cursor level with the camera pitch after a right-drag. forward.y
	/// runs from -1 to 1, so the cursor Y lands in -40..40. For example, forward.y 0.5 gives 20.
	/// </summary>
	public void YYpixMatchCam(){
		float yCamRotY = Camera.main.transform.forward.y*40f;
		yscriptDragOrbitEye.YprocessPix(0, yCamRotY);
	}

	public void YYmouseNavEnable(){
		// Get mouse origin
		if(Input.GetMouseButtonDown(0)){
			mouseOrigin = Input.mousePosition;
			isPanning 	= true;
		}
		if(Input.GetMouseButtonDown(1)){
			mouseOrigin = Input.mousePosition;
			isRotating 	= true;
		}
		if(Input.GetMouseButtonDown(2)){
			mouseOrigin = Input.mousePosition;
			isZooming	= true;
		}
		// Disable movements on button release
		if (!Input.GetMouseButton(0)) {isPanning=false;}
		if (!Input.GetMouseButton(1)) {isRotating=false;}
		if (!Input.GetMouseButton(2)) {isZooming=false;}
		if (Input.GetMouseButtonUp(1)){
			YYpixMatchCam();
		}
		if (Input.GetMouseButtonUp(2)){
			YuiArrowDefault();
		}
		// Rotate camera along X and Y axis
		if (isRotating) {
			// The mouse delta is measured from the press point, not the previous frame. Holding
			// the mouse still away from the origin keeps turning. A half-screen drag right gives
			// pos.x 0.5, which is 1.5 degrees per frame at turnSpeed 3.
			Vector3 pos 	= Camera.main.ScreenToViewportPoint(Input.mousePosition - mouseOrigin);
			transform.RotateAround(transform.position, transform.right, -pos.y * turnSpeed);
			// Yaw turns around world up and pitch around local right, so the camera never rolls.
			transform.RotateAround(transform.position, Vector3.up 	  , pos.x * turnSpeed);

			//mem UI pixel + yCamRotH yCamRotV
			float yCamRotH 	= pos.x*100f;
			// Cursor Y is clamped to plus or minus the eye's yxMaxMove to stay inside the eye widget.
			float yCamRotV 	= Mathf.Clamp(yscriptDragOrbitEye.yUIcursorInvisible.transform.localPosition.y + pos.y*2f , -yscriptDragOrbitEye.yxMaxMove, yscriptDragOrbitEye.yxMaxMove); 
			yscriptDragOrbitEye.YprocessPix(yCamRotH, yCamRotV);
		}
		// Move the camera linearly along X and Y axis
		if (isPanning) {
			Vector3 pos 	= Camera.main.ScreenToViewportPoint(Input.mousePosition - mouseOrigin);
			Vector3 move 	= new Vector3(pos.x * panSpeed, pos.y * panSpeed, 0);
			transform.Translate(move, Space.Self);
		}
		// Move the camera linearly along Z axis
		if (isZooming) {
			Vector3 pos 	= Camera.main.ScreenToViewportPoint(Input.mousePosition - mouseOrigin);
			Vector3 move 	= pos.y * zoomSpeed * transform.forward; 
			transform.Translate(move, Space.World);
			if(pos.y>0){
				YuiArrowFwd();
			}
			if(pos.y<0){
				YuiArrowBkwd();
			}
		}
	}



}
