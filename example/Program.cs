// Plays the Unity engine's part for the scripts of src/, on the stand-in of stubs/UnityEngine.cs:
// the build settings, each scene's objects, and one frame per line of standard input.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

// Runs one frame per line of standard input until input ends or Application.quitAsked is set. In
// each line, words that exactly name a KeyCode become the held keys. The words "begin", "controls"
// and "end" go to the menu, and any other word becomes the tag of a collision sent to the player
// and its mirror. Every object then gets Update. If the active scene's handle changed, the objects
// are rebuilt through Load. A status line prints positions, speeds and summed forces.
SceneManager.buildSettings = new[] { "_start", "_controls", "Tutorial_1", "Tutorial_2" };
Time.deltaTime = 0.1f;
GameObject menu = null, player = null, mirror = null, crate = null, antiCrate = null;
main_movement move = null;
anti_movement antiMove = null;
Rigidbody2D body = null, antiBody = null;

// Creates the scene's objects afresh and starts them.
void Load ()
{
	menu = new GameObject ();
	menu.AddComponent<LevelManager> ();
	player = new GameObject ();
	move = player.AddComponent<main_movement> ();
	body = Jumper (player);
	mirror = new GameObject ();
	antiMove = mirror.AddComponent<anti_movement> ();
	antiBody = Jumper (mirror);
	crate = new GameObject ();
	crate.AddComponent<main_crate> ().player = player;
	antiCrate = new GameObject ();
	antiCrate.AddComponent<anti_crate> ().player = mirror;
	Send ("Start");
}

// Wires a jump script to a new Rigidbody2D on the object and returns that body, so each frame's
// status line can print the force added to it.
Rigidbody2D Jumper (GameObject g)
{
	jump j = g.AddComponent<jump> ();
	j.rigid = g.AddComponent<Rigidbody2D> ();
	g.AddComponent<life_and_death> ();
	return j.rigid;
}

// Objects get the message in this order: menu, player, mirror, crate, antiCrate.
void Send (string message)
{
	foreach (GameObject g in new[] { menu, player, mirror, crate, antiCrate })
	{
		g.SendMessage (message);
	}
}

SceneManager.LoadScene (0);
Load ();
string line;
for (int frame = 1; !Application.quitAsked && (line = Console.ReadLine ()) != null; frame++)
{
	string[] words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
	// Taken before any word is handled. A reload of the same scene also gets a new handle, so
	// comparing handles catches it where comparing names would not.
	int handle = SceneManager.GetActiveScene ().handle;
	// Enum.IsDefined is case-sensitive, so "d" is not a key and goes on as a collision tag. A key
	// listed on two lines in a row counts as held but not newly down.
	Input.SetKeys (words.Where (w => Enum.IsDefined (typeof (KeyCode), w)).Select (Enum.Parse<KeyCode>).ToArray ());
	foreach (string word in words.Where (w => !Enum.IsDefined (typeof (KeyCode), w)))
	{
		if (word == "begin" || word == "controls" || word == "end")
		{
			menu.SendMessage (word);
		}
		else
		{
			Collision2D touch = new Collision2D { gameObject = new GameObject { tag = word } };
			player.SendMessage ("OnCollisionEnter2D", touch);
			mirror.SendMessage ("OnCollisionEnter2D", touch);
		}
	}
	Send ("Update");
	// The new objects are built only after this frame's Update, so the printed positions are those
	// of fresh objects.
	if (SceneManager.GetActiveScene ().handle != handle)
	{
		Load ();
	}
	Console.WriteLine ($"{frame} {SceneManager.GetActiveScene ().name} player {player.transform.position} speed {move.speed} mirror {mirror.transform.position} speed {antiMove.speed} crates {crate.transform.position} {antiCrate.transform.position} force {body.force} {antiBody.force}");
}
Console.WriteLine (Application.quitAsked ? "Quit asked: stopped." : "End of input: stopped.");
