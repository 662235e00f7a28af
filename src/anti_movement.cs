/*
 * Moves the object sideways opposite to the pressed key: A or Left Arrow push it right, while D or
 * Right Arrow push it left. While a key is held, Accelerate raises speed only when the object is
 * grounded, and releasing any of those keys resets both speed fields. W or Up Arrow clears
 * grounded, and a collision with a ground-tagged object sets it again.
 */
using UnityEngine;

public class anti_movement : MonoBehaviour 
{
	public float speed;
	public int tempSpeed;
	int startSpeed = 2;
	int startTempSpeed = 20;
	int maxSpeed = 90;
	public bool grounded = false;

	// Use this for initialization
	void Start () 
	{
		speed = startSpeed;
		tempSpeed = startTempSpeed;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (Input.GetKey (KeyCode.A))
		{
			transform.Translate (Vector3.right * speed * Time.deltaTime);
			Accelerate ();
		}

		if (Input.GetKeyUp (KeyCode.A))
		{
			speed = startSpeed;
			tempSpeed = startTempSpeed;
		}

		if (Input.GetKey (KeyCode.LeftArrow))
		{
			transform.Translate (Vector3.right * speed * Time.deltaTime);
			Accelerate ();
		}

		if (Input.GetKeyUp (KeyCode.LeftArrow))
		{
			speed = startSpeed;
			tempSpeed = startTempSpeed;
		}

		if (Input.GetKey (KeyCode.D))
		{
			transform.Translate (Vector3.left * speed * Time.deltaTime);
			Accelerate ();
		}

		if (Input.GetKeyUp (KeyCode.D))
		{
			speed = startSpeed;
			tempSpeed = startTempSpeed;
		}

		if (Input.GetKey (KeyCode.RightArrow))
		{
			transform.Translate (Vector3.left * speed * Time.deltaTime);
			Accelerate ();
		}

		if (Input.GetKeyUp (KeyCode.RightArrow))
		{
			speed = startSpeed;
			tempSpeed = startTempSpeed;
		}

		//used for acceleration
		if (Input.GetKeyDown (KeyCode.W))
		{
			grounded = false;
		}
		if (Input.GetKeyDown (KeyCode.UpArrow))
		{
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

	void Accelerate()
	{
		if (grounded)
		{
			tempSpeed = tempSpeed + 3;
			if (tempSpeed > maxSpeed)
			{
				tempSpeed = maxSpeed;
			}
			// Integer division truncates: tempSpeed 23 gives speed 2, 30 gives 3, and the cap of
			// 90 gives at most 9.
			speed = tempSpeed / 10;
		}
	}
}
