using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelManager : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	}

	/// <summary>
	/// Scene names must match scenes added to the build settings.
	/// </summary>
	public void begin()
	{
		SceneManager.LoadScene ("Tutorial_1");
	}

	public void controls()
	{
		SceneManager.LoadScene ("_controls");
	}

	public void end()
	{
		Application.Quit ();
	}

}
