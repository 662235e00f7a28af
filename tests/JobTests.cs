/*
 * Drives each script on fresh GameObjects the way the engine would. Start is sent through
 * SendMessage, and each frame sets the held keys before sending Update. Collisions arrive as
 * OnCollisionEnter2D with a tagged object. The constructor resets the static input, time, quit and
 * scene state before each test, and the scene starts as Tutorial_1.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The stand-in's state is static.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Each job through its scripts, joined as the engine joins them.
public class JobTests
{
	public JobTests ()
	{
		// Called twice so that both the held and the previous keys are empty, and nothing from an
		// earlier test reads as held, down or released.
		Input.SetKeys ();
		Input.SetKeys ();
		// With 0.5, each frame moves an object by half its speed.
		Time.deltaTime = 0.5f;
		Application.quitAsked = false;
		SceneManager.buildSettings = new[] { "_start", "_controls", "Tutorial_1", "Tutorial_2" };
		SceneManager.LoadScene ("Tutorial_1");
	}

	static T Make<T> () where T : MonoBehaviour, new ()
	{
		T script = new GameObject ().AddComponent<T> ();
		script.gameObject.SendMessage ("Start");
		return script;
	}

	/// <summary>
	/// dynamic lets a test read speed and tempSpeed on either movement class.
	/// </summary>
	static dynamic Mover (bool anti) => anti ? Make<anti_movement> () : Make<main_movement> ();

	static void Frame (GameObject g, params KeyCode[] keys)
	{
		Input.SetKeys (keys);
		g.SendMessage ("Update");
	}

	static void Touch (GameObject g, string tag)
	{
		g.SendMessage ("OnCollisionEnter2D", new Collision2D { gameObject = new GameObject { tag = tag } });
	}

	[Fact]
	public void MenuButtonsLoadScenesAndQuit ()
	{
		GameObject menu = Make<LevelManager> ().gameObject;
		menu.SendMessage ("controls");
		Assert.Equal ("_controls", SceneManager.GetActiveScene ().name);
		menu.SendMessage ("begin");
		Assert.Equal ("Tutorial_1", SceneManager.GetActiveScene ().name);
		Assert.False (Application.quitAsked);
		menu.SendMessage ("end");
		Assert.True (Application.quitAsked);
	}

	[Theory]
	[InlineData (false, KeyCode.A, -1)]
	[InlineData (false, KeyCode.LeftArrow, -1)]
	[InlineData (false, KeyCode.D, 1)]
	[InlineData (false, KeyCode.RightArrow, 1)]
	[InlineData (true, KeyCode.A, 1)]
	[InlineData (true, KeyCode.LeftArrow, 1)]
	[InlineData (true, KeyCode.D, -1)]
	[InlineData (true, KeyCode.RightArrow, -1)]
	public void MoveKeyMovesFasterOnGroundAndReleaseResetsSpeed (bool anti, KeyCode key, int direction)
	{
		dynamic mover = Mover (anti);
		GameObject g = mover.gameObject;
		Touch (g, "ground");
		for (int i = 0; i < 5; i++)
		{
			Frame (g, key);
		}
		// speed × deltaTime: 2 for four frames (tempSpeed 23 to 29), then 3
		Assert.Equal (direction * 5.5f, g.transform.position.x);
		Assert.Equal (3f, mover.speed);
		// A frame with no key resets speed and tempSpeed to their start values.
		Frame (g);
		Assert.Equal (2f, mover.speed);
		Assert.Equal (20, mover.tempSpeed);
	}

	[Theory]
	[InlineData (false, KeyCode.W)]
	[InlineData (false, KeyCode.UpArrow)]
	[InlineData (true, KeyCode.W)]
	[InlineData (true, KeyCode.UpArrow)]
	public void AccelerationNeedsGroundStopsOnJumpPressAndCapsAtNine (bool anti, KeyCode jumpKey)
	{
		dynamic mover = Mover (anti);
		GameObject g = mover.gameObject;
		// A goal touch is not ground, so the next frame leaves tempSpeed at 20.
		Touch (g, "goal");
		Frame (g, KeyCode.D);
		Assert.Equal (20, mover.tempSpeed);
		Touch (g, "ground");
		Frame (g, KeyCode.D, jumpKey);
		Frame (g, KeyCode.D, jumpKey);
		// Two jump-key frames add only one step of 3, so the jump press ended the gain until the
		// next ground touch.
		Assert.Equal (23, mover.tempSpeed);
		Touch (g, "ground");
		for (int i = 0; i < 30; i++)
		{
			Frame (g, KeyCode.D, jumpKey);
		}
		// Starting at 23, steps of 3 would pass 90 within 23 frames, so 90 after 30 frames shows
		// the cap.
		Assert.Equal (90, mover.tempSpeed);
		Assert.Equal (9f, mover.speed);
	}

	[Theory]
	[InlineData (KeyCode.W)]
	[InlineData (KeyCode.UpArrow)]
	public void JumpAddsForceOnceUntilNextGround (KeyCode key)
	{
		GameObject g = new GameObject ();
		Rigidbody2D body = g.AddComponent<Rigidbody2D> ();
		g.AddComponent<jump> ().rigid = body;
		g.SendMessage ("Start");
		Frame (g, key);
		Assert.Equal (new Vector2 (0, 390), body.force);
		foreach (string tag in new[] { "goal", "ground" })
		{
			// A frame with no key comes first so the next press counts as newly down. The press
			// after the goal touch adds nothing, and only the ground touch allows the final press,
			// giving 2 × 390.
			Frame (g);
			Frame (g, key);
			Touch (g, tag);
		}
		Frame (g);
		Frame (g, key);
		Assert.Equal (new Vector2 (0, 780), body.force);
	}

	[Theory]
	[InlineData (false, KeyCode.Space, KeyCode.Return)]
	[InlineData (true, KeyCode.Return, KeyCode.Space)]
	public void CrateKeyPutsCrateOneAbovePlayer (bool anti, KeyCode key, KeyCode otherKey)
	{
		GameObject player = new GameObject ();
		player.transform.position = new Vector3 (3, 4, 5);
		GameObject crate = new GameObject ();
		dynamic script = anti ? crate.AddComponent<anti_crate> () : crate.AddComponent<main_crate> ();
		script.player = player;
		Frame (crate, otherKey);
		Assert.Equal (new Vector3 (0, 0, 0), crate.transform.position);
		Frame (crate, key);
		// y is one above the player's 4, and z is 0 rather than the player's 5.
		Assert.Equal (new Vector3 (3, 5, 0), crate.transform.position);
	}

	[Theory]
	[InlineData ("goal", "Tutorial_2", true)]
	[InlineData ("dead", "Tutorial_1", true)]
	[InlineData ("tempStart", "_start", true)]
	[InlineData ("ground", "Tutorial_1", false)]
	public void TouchLoadsLevelFlowScene (string tag, string scene, bool loads)
	{
		GameObject g = Make<life_and_death> ().gameObject;
		// Compared as well as the name, because "dead" reloads Tutorial_1 under the same name.
		int handle = SceneManager.GetActiveScene ().handle;
		Touch (g, tag);
		Assert.Equal (scene, SceneManager.GetActiveScene ().name);
		Assert.Equal (loads, SceneManager.GetActiveScene ().handle != handle);
	}
}
