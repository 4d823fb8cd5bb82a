/*
 * Drives the game through the Scene's text commands and checks both the reports and the fields of
 * the scene's parts after each step. Talking and Won build a fresh Scene and bring it to the talk
 * or to the state after the win, and Line picks one report line by its head. Every Scene resets
 * the static engine, so each test starts from an empty world. Timings follow the stub's 0.02
 * seconds per frame, so a wait of one second is 50 frames.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

// One class: the engine stand-in is static, so the tests run one at a time.
public class GameTests {

	/// <summary>
	/// Sixteen seconds, or 800 frames, take the intro past the moment the field gets focus (12 s)
	/// and the moment the prompt appears (16 s), as the first test checks.
	/// </summary>
	static Scene Talking(){
		Scene s = new Scene();
		s.Run("wait 16");
		return s;
	}

	/// <summary>
	/// Key 9 jumps straight to the win; one more second lets the goodbye swap the controller and
	/// switch the orbit camera and the eye on.
	/// </summary>
	static Scene Won(){
		Scene s = new Scene();
		s.Run("press 9");
		s.Run("wait 1");
		return s;
	}

	/// <summary>
	/// Returns the first line that starts with head, or null when none does.
	/// </summary>
	static string Line(string report, string head){
		return System.Array.Find(report.Split('\n'), l => l.StartsWith(head));
	}

	[Fact]
	public void IntroDimsThenFocusesAtTwelveAndPromptsAtSixteen(){
		Scene s = new Scene();
		s.Run("type too early");
		// Layers 8 and 9 are the stub's numbers for animated and z-furniture. The intro hides both
		// from the light until the goodbye restores -1.
		Assert.Equal(~(1 << 8 | 1 << 9), s.light.cullingMask);
		Assert.Equal(0.1f, s.temples[0].color.r);
		// 11.9 seconds is 595 frames, and 0.1 more makes 600 frames, the first frame at which the
		// field is focused.
		s.Run("wait 11.9");
		Assert.False(s.field.isFocused);
		s.Run("wait 0.1");
		Assert.True(s.field.isFocused);
		Assert.Equal(0, s.talk.zScore);
		Assert.Equal("...", s.placeholder.text);
		s.Run("wait 4");
		Assert.Equal("Tell me your story!", s.placeholder.text);
		Assert.False(s.displayImage.enabled);
		Assert.Equal(1, s.beh.zBodyAB);
	}

	[Fact]
	public void ElevenLinesWinTheTalkAndLightTheTemple(){
		Scene s = Talking();
		// An empty line still presses return but does not score.
		s.Run("type");
		Assert.Equal(0, s.talk.zScore);
		for (int i = 1; i <= 10; i++) {
			Assert.Contains("[ztReact]", s.Run("type line " + i));
			Assert.Equal(i, s.talk.zScore);
			Assert.Equal(i / 2, s.lamps[1].GetInteger("zlLevel"));
			Assert.Equal(0.1f + 0.8f / 6 * (i / 2), s.temples[0].color.r, 4);
			Assert.Equal("", s.field.text);
		}
		s.Run("type the end");
		Assert.Equal(6, s.lamps[0].GetInteger("zlLevel"));
		Assert.Equal(0.9f, s.temples[0].color.r);
		// The win trigger shows in the report that follows it but not in the next, since each
		// report empties the triggers.
		Assert.Contains("controller YzolfoDance50 triggers [ztWIN]", s.Run("wait 1"));
		Assert.Contains("triggers []", Line(s.Run("wait 1"), "anim:"));
	}

	[Fact]
	public void KeyNineRunsTheGoodbye(){
		Scene s = new Scene();
		Assert.Contains("stool [ztWIN]", s.Run("press 9"));
		Assert.Equal(11, s.talk.zScore);
		Assert.Equal(0.5f, s.pivot.transform.position.y);
		// Within five frames the pivot drops from 0.5 to the floor.
		s.Run("wait 0.1");
		Assert.Equal(0f, s.pivot.transform.position.y);
		s.Run("wait 1");
		Assert.Equal("YzolfoDance50", s.anim.runtimeAnimatorController.name);
		Assert.False(s.beh.enabled || s.debug.enabled);
		Assert.Null(GameObject.Find("Input"));
		Assert.Null(GameObject.Find("Slider HS"));
		Assert.True(s.eye.gameObject.activeSelf && s.cam.yUIupS.gameObject.activeSelf);
		Assert.True(s.cam.enabled && s.eye.enabled);
		Assert.Equal(-1, s.light.cullingMask);
	}

	[Fact]
	public void DebugKeysAndSlidersSetTheMood(){
		Scene s = new Scene();
		s.Run("press 3");
		s.Run("press 6");
		s.Run("press 2");
		s.Run("press left");
		Assert.Contains("Happy = 0.75 / Angry = -0.75 State: 2", s.Run("press up"));
		Assert.Contains("Happy = 0.5 ", s.Run("slider HS 0.5"));
		Assert.Contains("Angry = 0.5 ", s.Run("slider OA 0.5"));
		Assert.Contains("[ztemoX]", s.Run("press 7"));
		s.Run("press 0");
		Assert.Equal(0f, s.beh.zFacialHappy);
		// Two keys down in one frame: only the first of the else-if chain counts.
		Input.held.Add("4");
		s.Run("press 3");
		Input.held.Remove("4");
		Assert.Equal(1f, s.beh.zFacialHappy);
	}

	[Fact]
	public void MoodDrivesBodyBoolsLayersAndCursor(){
		Scene s = new Scene();
		s.Run("slider HS 0.2");
		s.Run("slider OA -0.2");
		Assert.True(s.anim.GetBool("zbemoHappy") && s.anim.GetBool("zbemoAngry"));
		s.Run("slider HS -0.2");
		s.Run("slider OA 0.2");
		Assert.True(s.anim.GetBool("zbemoSad") && s.anim.GetBool("zbemoSurprise"));
		// A value of 0.2 from zero sets the body bools, while 0.19 clears both happy and sad.
		s.Run("slider HS 0.19");
		Assert.False(s.anim.GetBool("zbemoHappy") || s.anim.GetBool("zbemoSad"));
		// The cursor sits at 30 times the two slider values: HS 0.19 gives x 5.7 and OA 0.2 gives
		// y 6.
		Assert.Equal(new Vector3(5.7f, 6, 0).ToString(), s.beh.zDisplayEmoCursor.transform.localPosition.ToString());
		string[] tags = {"x", "y", "z", "other"};
		// Expected weight of layer 2 for each tag in turn; layer 1 is off only for x.
		float[] layer2 = {0f, 0.5f, 0.25f, 0.7f};
		for (int i = 0; i < 4; i++) {
			s.Run("state " + tags[i]);
			Assert.Equal(i == 0 ? 0f : 1f, s.anim.GetLayerWeight(1));
			Assert.Equal(layer2[i], s.anim.GetLayerWeight(2), 4);
		}
		// Values beyond ±1 reach the Animator clamped to ±1.
		s.beh.zFacialAngry = 1.4f;
		s.beh.zFacialHappy = -1.4f;
		s.Run("wait 0.02");
		Assert.Equal(1f, s.anim.GetFloat("FacialAngry"));
		Assert.Equal(-1f, s.anim.GetFloat("FacialHappy"));
	}

	[Fact]
	public void AnimationEventsChangeTheMood(){
		Scene s = new Scene();
		s.Run("event ZInterest");
		Assert.Equal(2, s.anim.GetInteger("zintAB"));
		s.Run("event ZStartEmo");
		Assert.Equal(1, s.beh.zBodyAB);
		s.Run("event ZRandomEmo");
		// A random emotion sets angry and happy to opposite values, so they sum to zero.
		Assert.Equal(0f, s.beh.zFacialAngry + s.beh.zFacialHappy, 4);
		s.Run("event ZWaitNeutral");
		Assert.Equal(0f, s.beh.zFacialAngry);
		s.Run("event ZWaitSulky");
		s.Run("event ZWaitAngry");
		Assert.Equal(0f, s.beh.zFacialHappy);
		Assert.Equal(-0.5f, s.beh.zFacialAngry);
		Assert.Contains("[ztemoTalk]", s.Run("event ZTalkToMe"));
		Assert.StartsWith("no receiver", s.Run("event ZNothing"));
	}

	[Fact]
	public void MadStateTurnsTheLampsMadAndBack(){
		Scene s = new Scene();
		s.Run("state mad");
		Assert.Equal(1f, s.lamps[0].GetLayerWeight(1));
		Assert.Equal(1f, s.lamps[1].GetLayerWeight(1));
		s.Run("state x");
		Assert.Equal(0f, s.lamps[0].GetLayerWeight(1));
	}

	[Fact]
	public void IdleDrawsEachVariantOnceARound(){
		Scene s = new Scene();
		HashSet<int> drawn = new HashSet<int>();
		// Thirty draws give 30 different variants and leave the list empty; the 31st draw starts a
		// new round and leaves 29 entries in the list.
		for (int i = 0; i < 30; i++) {
			s.Run("state idle");
			drawn.Add(s.anim.GetInteger("zzidle"));
		}
		Assert.Equal(30, drawn.Count);
		Assert.Empty(s.idle.zxAListChosen);
		s.Run("state idle");
		Assert.Equal(29, s.idle.zxAListChosen.Count);
	}

	[Fact]
	public void CameraTravelsTurnsPansAndZooms(){
		Scene s = Won();
		// Cosine and sine of 36 degrees, the heading after the right button drags 400 pixels
		// across.
		float cos = System.MathF.Cos(36f * System.MathF.PI / 180), sin = System.MathF.Sin(36f * System.MathF.PI / 180);
		s.Run("mouse 1 400 0 0.5");
		Assert.Equal(36f, s.cam.transform.rotation.eulerAngles.y, 2);
		Vector3 start = s.cam.transform.position;
		Input.held.Add("up");
		s.Run("wait 0.2");
		Assert.True(s.cam.yUIupL.enabled && !s.cam.yUIdownL.enabled);
		Input.held.Remove("up");
		s.Run("wait 0.02");
		Assert.True(s.cam.yUIupS.enabled && !s.cam.yUIupL.enabled);
		// Moving forward along that heading, 2 units of travel put 2 sin 36° on x and 2 cos 36° on
		// z.
		Assert.Equal(2f * sin, (s.cam.transform.position - start).x, 3);
		Assert.Equal(2f * cos, (s.cam.transform.position - start).z, 3);
		s.Run("press down");
		// One press of down takes back 0.2, leaving 1.8 of travel.
		Assert.Equal(1.8f * cos, (s.cam.transform.position - start).z, 3);
		start = s.cam.transform.position;
		s.Run("mouse 0 0 60 0.2");
		Assert.Equal(start.y + 1.8f, s.cam.transform.position.y, 3);
		s.Run("mouse 2 0 -60 0.2");
		Assert.Equal(start.z - 1.8f * cos, s.cam.transform.position.z, 3);
		// While the right button is held the eye cursor stays within 30; release levels it with the pitch.
		Input.mousePosition = new Vector3(400, 300, 0);
		Input.held.Add("mouse 1");
		s.Run("wait 0.02");
		Input.mousePosition = new Vector3(800, 0, 0);
		s.Run("wait 0.8");
		Assert.Equal(new Vector3(30, -30, 0).ToString(), s.eye.yUIcursorInvisible.transform.localPosition.ToString());
		Input.held.Remove("mouse 1");
		s.Run("wait 0.02");
		Assert.Equal(new Vector3(0, s.cam.transform.forward.y * 40f, 0).ToString(), s.eye.yUIcursorInvisible.transform.localPosition.ToString());
	}

	[Fact]
	public void EyeTurnsTheCameraAndFollowsTheCursor(){
		Scene s = new Scene();
		s.Run("drag 10 27");
		// Before the win the eye is hidden, so the drag leaves the camera's pitch at 0.
		Assert.Equal(0f, s.cam.transform.rotation.eulerAngles.x);
		s = Won();
		s.Run("drag 10 27");
		Assert.Equal(330f, s.cam.transform.rotation.eulerAngles.x, 2);
		Assert.Equal(1f, s.cam.transform.rotation.eulerAngles.y, 2);
		Assert.Equal(new Vector3(0, 27, 0).ToString(), s.eye.yUIcursorInvisible.transform.localPosition.ToString());
		Assert.Equal(30f, s.eye.yUIeye.transform.localRotation.eulerAngles.x, 2);
		Assert.Equal(45f, s.eye.yUIeyeIris.transform.rotation.eulerAngles.x, 2);
		s.Run("drag 300 40");
		Assert.Equal(30f, s.eye.yUIcursorInvisible.transform.localPosition.y);
		// X is clamped like Y: a far drag turns the camera by 3 degrees at most.
		Assert.Equal(4f, s.cam.transform.rotation.eulerAngles.y, 2);
		s.Run("hold right 0.2");
		Assert.Equal(15f, s.cam.transform.rotation.eulerAngles.y, 2);
		Assert.Equal(0f, s.eye.yUIcursorInvisible.transform.localPosition.x);
		s.Run("hold c 0.2");
		Assert.Equal(10f, s.eye.yUIcursorInvisible.transform.localPosition.y);
		// 360 - 10 / 0.9 is about 348.89 degrees once the eye cursor's height reaches 10.
		Assert.Equal(360f - 10f / 0.9f, s.cam.transform.rotation.eulerAngles.x, 2);
	}
}
