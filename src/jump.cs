/*
 * Adds one upward force of 390 when W or Up Arrow is pressed while grounded, then blocks further
 * jumps until a ground-tagged collision.
 */
using UnityEngine;

public class jump : MonoBehaviour 
{
	public Rigidbody2D rigid;
	public bool grounded = true;
	float jumpForce = 390.0f;

	
	void Start () 
	{
	
	}

	void Update () 
	{
		if (Input.GetKeyDown (KeyCode.W) && grounded || Input.GetKeyDown (KeyCode.UpArrow) && grounded)
		{
			rigid.AddForce (new Vector2 (0, jumpForce));
			grounded = false;
		}
	}

	void OnCollisionEnter2D (Collision2D col) 
	{
		if (col.gameObject.tag == "ground")
		{
			grounded = true;
		}
	}
}
