// The start: it plays Unity's part and no more. It builds the scene in code and wires the public
// fields as the scene would, runs the frame loop, and turns typed commands into the keys, mouse, UI
// events, Animator states and animation events that the game reads.
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Each new Scene resets the static Engine in its constructor, so only the latest Scene's objects
/// take part in frames and two Scenes cannot run side by side.
/// </summary>
public class Scene {

	public ZZUserInput talk;
	public ZZstart intro;
	public ZYmain main;
	public ZXouilleTempUI debug;
	public ZZenvirReact envir;
	public ZZanimBeh beh;
	public Animator anim;
	public Animator stool;
	public Animator[] lamps;
	public Material[] temples;
	public Light light;
	/// <summary>
	/// These are plain objects, not on a GameObject. The stub Animator runs no state machine, so
	/// Run calls their state callbacks itself when a state command names mad or idle.
	/// </summary>
	public ZZAmadlights mad = new ZZAmadlights();
	public ZZArandom idle = new ZZArandom{zxAListChosen = new List<int>()};
	public YYcamControls cam;
	public YYuiDragOrbitEye eye;
	public InputField field;
	public Text placeholder;
	public Image displayImage;
	public GameObject pivot;
	Slider sliderHS;
	Slider sliderOA;
	/// <summary>
	/// Half of the stub camera's 800 by 600 pixels; mouse and drag commands start the pointer here.
	/// </summary>
	Vector3 centre = new Vector3(400, 300, 0);

	public Scene(){
		// Report joins floats into text with the current culture, so making it invariant keeps a
		// decimal point in every report whatever the machine's locale.
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		// Clears the objects, coroutines and keys that an earlier Scene left in the static engine.
		Engine.Reset();
		GameObject camera = new GameObject("Main Camera");
		camera.transform.position = new Vector3(0, 1, -10);
		Camera.main = camera.AddComponent<Camera>();
		cam = camera.AddComponent<YYcamControls>();
		// The orbit controls and the eye widget start switched off, with the eye's object hidden;
		// the win turns them on, as the tests show.
		cam.enabled = false;
		eye = Hidden<YYuiDragOrbitEye>("Eye widget");
		eye.enabled = false;
		eye.yCam = Camera.main;
		eye.yUIeye = new GameObject("Eye");
		eye.yUIeyeIris = new GameObject("Iris");
		eye.yUIcursorInvisible = new GameObject("Cursor");
		cam.yscriptDragOrbitEye = eye;
		cam.yUIupL = Hidden<Image>("Up large");
		cam.yUIupS = Hidden<Image>("Up small");
		cam.yUIdownL = Hidden<Image>("Down large");
		cam.yUIdownS = Hidden<Image>("Down small");
		cam.YuiArrowDefault();

		pivot = new GameObject("Zolfo pivot");
		pivot.transform.position = new Vector3(0, 0.5f, 0);
		anim = Add<Animator>("Zolfo");
		// This is set before any parameter because the stub's setter clears parameters and
		// triggers, so a later controller swap starts the Animator empty.
		anim.runtimeAnimatorController = new RuntimeAnimatorController{name = "Zolfo"};
		beh = anim.gameObject.AddComponent<ZZanimBeh>();
		beh.zzanim = anim;
		beh.zDisplayEmoCursor = Add<Image>("Mood cursor");

		light = Add<Light>("Directional Light");
		lamps = new Animator[]{Add<Animator>("Lamp 1"), Add<Animator>("Lamp 2")};
		stool = Add<Animator>("Bar stool");
		temples = new Material[]{new Material{color = new Color(0.9f, 0.6f, 0.3f)}, new Material{color = new Color(0.3f, 0.6f, 0.9f)}};

		field = Add<InputField>("Input");
		placeholder = Add<Text>("Placeholder");
		placeholder.text = "...";
		displayImage = Add<Image>("Display image");
		Text debugText = Add<Text>("Debug");
		sliderHS = Add<Slider>("Slider HS");
		sliderOA = Add<Slider>("Slider OA");

		GameObject game = new GameObject("Z_GameController_talk");
		talk = game.AddComponent<ZZUserInput>();
		intro = game.AddComponent<ZZstart>();
		main = game.AddComponent<ZYmain>();
		debug = game.AddComponent<ZXouilleTempUI>();
		envir = game.AddComponent<ZZenvirReact>();
		talk.zscriptBeh = beh;
		talk.zscriptEnvirReact = envir;
		talk.zzInputField = field;
		intro.zscriptBeh = beh;
		intro.zscriptEnvirReact = envir;
		intro.zzInputField = field;
		intro.zzUserDisplayText = Add<Text>("Display");
		intro.zzUserPlaceholder = placeholder;
		intro.zzUserDisplayImage = displayImage;
		intro.yDirLight = light;
		main.zscriptBeh = beh;
		main.zscriptUserInput = talk;
		main.scriptXouilleTempUI = debug;
		main.yscriptCamControls = cam;
		main.yscriptUIdragOrbitEye = eye;
		main.yZolfoPivot = pivot;
		// The input field's object is named Input, and Focused looks it up by that name to tell
		// whether the win has destroyed it.
		main.zoDestroy = new GameObject[]{field.gameObject, debugText.gameObject, sliderHS.gameObject, sliderOA.gameObject};
		main.yoActivate = new GameObject[]{eye.gameObject, cam.yUIupL.gameObject, cam.yUIupS.gameObject, cam.yUIdownL.gameObject, cam.yUIdownS.gameObject};
		main.yDirLight = light;
		debug.zscriptBeh = beh;
		debug.zscriptUserInput = talk;
		debug.zText = debugText;
		debug.zSliderHS = sliderHS;
		debug.zSliderOA = sliderOA;
		envir.zLights = lamps;
		envir.zBarStool = stool;
		envir.zmtemple = temples;
		// One saved colour per temple material, so its length must follow temples.
		envir.zmtempleTemp = new Color[temples.Length];
		envir.zcolstart = new Color(0.1f, 0.1f, 0.1f);
	}

	/// <summary>
	/// Every component gets its own GameObject, named so that GameObject.Find and the report can
	/// reach it.
	/// </summary>
	static T Add<T>(string name) where T : Component, new() {
		return new GameObject(name).AddComponent<T>();
	}

	/// <summary>
	/// The stub's frame loop skips an inactive object (no Awake or Update), and GameObject.Find
	/// misses it until it is activated.
	/// </summary>
	static T Hidden<T>(string name) where T : Component, new() {
		T c = Add<T>(name);
		c.gameObject.SetActive(false);
		return c;
	}

	static float F(string s){
		return float.Parse(s, CultureInfo.InvariantCulture);
	}

	/// <summary>
	/// Each frame stands for 0.02 seconds and the count is rounded: 11.9 seconds gives 595 frames
	/// and 0.1 gives 5, while zero or less gives none.
	/// </summary>
	static void Frames(float seconds){
		for (int i = 0; i < System.Math.Round(seconds / 0.02); i++) {Engine.Frame();}
	}

	// Held for one frame at the mouse's place, then moved, held for the rest of the time, released.
	static void Hold(string name, float seconds, Vector3 move){
		Input.held.Add(name);
		Engine.Frame();
		Input.mousePosition = Input.mousePosition + move;
		// This covers the time after the first frame. For press, seconds is 0, so this runs no
		// frames and a press lasts two frames: one with the key down, one with it up.
		Frames(seconds - 0.02f);
		Input.held.Remove(name);
		Engine.Frame();
	}

	/// <summary>
	/// Runs one command and gives what it shows: the report, or one line for an unknown command.
	/// </summary>
	public string Run(string line){
		// Splits off only the command word, so rest keeps the typed text whole for type, while a
		// holds the space-separated arguments of the other commands.
		string[] w = line.Trim().Split(' ', 2);
		string rest = w.Length > 1 ? w[1] : "";
		string[] a = rest.Split(' ', System.StringSplitOptions.RemoveEmptyEntries);
		// A missing argument throws IndexOutOfRangeException and a bad number throws
		// FormatException. Both end as an unknown command with no report, so pending triggers stay
		// for the next report.
		try {
			switch (w[0]) {
			// A wait always runs at least one frame.
			case "wait": Frames(System.Math.Max(F(a[0]), 0.02f)); break;
			case "press": Hold(a[0], 0, new Vector3()); break;
			case "hold": Hold(a[0], F(a[1]), new Vector3()); break;
			// The form is mouse button dx dy seconds: the pointer starts at centre and moves by
			// dx, dy after the first held frame.
			case "mouse":
				Vector3 move = new Vector3(F(a[1]), F(a[2]), 0);
				Input.mousePosition = centre;
				Hold("mouse " + a[0], F(a[3]), move);
				break;
			// The eye's drag handlers are called directly, as the UI event system would. With the
			// eye hidden, as before the win, only the two frames pass and the camera stays still.
			case "drag":
				Vector3 drag = new Vector3(F(a[0]), F(a[1]), 0);
				bool on = eye.gameObject.activeSelf;
				if (on) {
					Input.mousePosition = centre;
					eye.YbeginDrag();
					Input.mousePosition = centre + drag;
					eye.YonDrag();
				}
				Engine.Frame();
				if (on) {eye.YendDrag();}
				Engine.Frame();
				break;
			case "type":
				// Text only lands while the field is focused, but return is pressed either way.
				// Before the intro focuses the field, it stays empty and the score does not move.
				if (Focused()) {field.text = rest;}
				Hold("return", 0, new Vector3());
				break;
			case "slider":
				float value = F(a[1]);
				// Find sees only live, active objects. Once the sliders are destroyed, or for any
				// other name, no slider handler runs and only a frame passes.
				GameObject slider = GameObject.Find("Slider " + a[0]);
				if (slider == sliderHS.gameObject) {debug.zUpdateSliderHS(value);}
				else if (slider == sliderOA.gameObject) {debug.zUpdateSliderOA(value);}
				Engine.Frame();
				break;
			case "state":
				// Leaving mad calls its exit and entering calls its enter, so state mad twice in a
				// row exits and re-enters; idle's callback runs on every state idle.
				if (anim.stateTag == "mad") {mad.OnStateExit(anim, anim.GetCurrentAnimatorStateInfo(0), 0);}
				anim.stateTag = a[0];
				if (a[0] == "mad") {mad.OnStateEnter(anim, anim.GetCurrentAnimatorStateInfo(0), 0);}
				if (a[0] == "idle") {idle.OnStateMachineEnter(anim, Animator.StringToHash("idle"));}
				Engine.Frame();
				break;
			case "event":
				// Only public methods with no parameters are found, as an animation event calls
				// them; any other name gives the no receiver line.
				System.Reflection.MethodInfo method = typeof(ZZanimBeh).GetMethod(a[0], System.Type.EmptyTypes);
				if (method == null) {return "no receiver for the animation event " + a[0];}
				method.Invoke(beh, null);
				Engine.Frame();
				break;
			default: return "unknown command: " + line;
			}
		} catch (System.Exception e) when (e is System.FormatException || e is System.IndexOutOfRangeException) {
			return "unknown command: " + line;
		}
		// Every successful command ends with a report, which also empties the pending triggers.
		return Report();
	}

	// Keystrokes reach the input field while it has focus and the win has not destroyed it.
	bool Focused(){
		return field.isFocused && GameObject.Find("Input") != null;
	}

	static string On(bool b){
		return b ? "on" : "off";
	}

	/// <summary>
	/// Formats each item with f and joins them with single spaces, one value per lamp or temple.
	/// </summary>
	static string Join<T>(T[] items, System.Func<T, object> f){
		return string.Join(" ", System.Array.ConvertAll(items, i => f(i)));
	}

	// The host takes the triggers that it shows, as a transition would.
	string Report(){
		Transform eyeCursor = eye.yUIcursorInvisible.transform;
		string s = "mood: " + debug.zText.text + " cursor " + beh.zDisplayEmoCursor.transform.localPosition
			+ "\nanim: FacialHappy " + anim.GetFloat("FacialHappy") + " FacialAngry " + anim.GetFloat("FacialAngry")
			+ " zintAB " + anim.GetInteger("zintAB") + " zzidle " + anim.GetInteger("zzidle")
			+ " happy/sad/angry/surprise " + On(anim.GetBool("zbemoHappy")) + "/" + On(anim.GetBool("zbemoSad"))
			+ "/" + On(anim.GetBool("zbemoAngry")) + "/" + On(anim.GetBool("zbemoSurprise"))
			+ " layers " + anim.GetLayerWeight(1) + " " + anim.GetLayerWeight(2)
			+ " controller " + (anim.runtimeAnimatorController == null ? "none" : anim.runtimeAnimatorController.name)
			+ " triggers [" + string.Join(" ", anim.triggers) + "]"
			+ "\ntalk: score " + talk.zScore + " text \"" + field.text + "\" focused " + Focused()
			+ " placeholder \"" + placeholder.text + "\" image " + On(displayImage.enabled)
			+ "\nscene: lamps " + Join(lamps, l => l.GetInteger("zlLevel")) + " mad " + Join(lamps, l => l.GetLayerWeight(1))
			+ " temples " + Join(temples, t => t.color)
			+ " cullingMask " + light.cullingMask + " stool [" + string.Join(" ", stool.triggers) + "]"
			+ "\ncamera: " + Camera.main.transform.position + " angles " + Camera.main.transform.rotation.eulerAngles
			+ " arrows " + On(cam.yUIupL.enabled) + "/" + On(cam.yUIupS.enabled) + "/" + On(cam.yUIdownL.enabled) + "/" + On(cam.yUIdownS.enabled)
			+ " eye cursor " + eyeCursor.localPosition + " eye " + eye.yUIeye.transform.localRotation.eulerAngles
			+ " iris " + eye.yUIeyeIris.transform.rotation.eulerAngles;
		// Cleared only after the string is built, so a trigger appears in exactly one report.
		anim.triggers.Clear();
		stool.triggers.Clear();
		return s;
	}

	public static void Main(){
		Scene scene = new Scene();
		string line;
		while ((line = System.Console.ReadLine()) != null) {
			// Blank lines and lines starting with # are skipped. Every other line is echoed with >
			// in front, then followed by its report or error line.
			if (line.Trim() == "" || line.Trim().StartsWith("#")) {continue;}
			System.Console.WriteLine("> " + line.Trim());
			System.Console.WriteLine(scene.Run(line));
		}
	}
}
