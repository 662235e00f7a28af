using UnityEngine;

/// <summary>
/// Moves this crate one unit above the player, at z 0, on Space.
/// </summary>
public class main_crate : MonoBehaviour 
{
	public GameObject player;
	public Vector3 playerPos;

	// Use this for initialization
	void Start ()
	{


	}

	// spawns block above player on space
	void Update () 
	{
		playerPos = new Vector3 (player.transform.position.x, player.transform.position.y + 1, 0);
		if (Input.GetKeyDown (KeyCode.Space))
		{
			transform.position = playerPos;
		}
	}
}
