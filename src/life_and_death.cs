/*
 * Loads scenes on collision by tag: goal loads the next build index, dead reloads the current one,
 * and tempStart loads the scene named _start. The next index is computed once in Start.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class life_and_death : MonoBehaviour 
{
	int nextSceneIndex;

	// Use this for initialization
	void Start () 
	{
		nextSceneIndex = SceneManager.GetActiveScene ().buildIndex + 1;
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}

	void OnCollisionEnter2D (Collision2D col) 
	{
		if (col.gameObject.tag == "goal")
		{
			SceneManager.LoadScene (nextSceneIndex);
		}

		if (col.gameObject.tag == "dead")
		{
			SceneManager.LoadScene (nextSceneIndex - 1);
		}

		if (col.gameObject.tag == "tempStart")
		{
			SceneManager.LoadScene ("_start");
		}
	}
}
