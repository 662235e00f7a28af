using UnityEngine;


/// <summary>
/// Moves this crate one unit above the player, at z 0, when Return is pressed.
/// </summary>
public class anti_crate : MonoBehaviour 
{
	public GameObject player;
	public Vector3 playerPos;

	// Use this for initialization
	void Start ()
	{
	

	}
	
	// Update is called once per frame
	void Update () 
	{
		playerPos = new Vector3 (player.transform.position.x, player.transform.position.y + 1, 0);
		if (Input.GetKeyDown (KeyCode.Return))
		{
			transform.position = playerPos;
		}

	}
}
