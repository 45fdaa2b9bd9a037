/*
 * Records which tagged trigger the ball entered and plays the ground sound, both only while the
 * shared controller reports playing; leaving the "world" trigger flags the ball lost in any state,
 * and ballController uses that flag to respawn it.
 */
using UnityEngine;

public class ballBehaviour : MonoBehaviour {
	/// <summary>
	/// Static, so every ball shares the controller assigned by whichever Start ran last.
	/// </summary>
	public static gameMasterController GMC;
	public string contact;
	public bool ballLost;
	public AudioSource audioCrowd;
	public AudioSource audioGround;
	public Rigidbody2D rb;
	// Use this for initialization
	void Start () 
	{
	rb = GetComponent < Rigidbody2D >();
	GMC = (gameMasterController) Camera.main.GetComponent(typeof(gameMasterController));
	}
	
	// Update is called once per frame
	void Update () 
	{

	}
	
	void OnTriggerEnter2D(Collider2D other) 
	{
		bool eh = true;
		if(GMC.playing == eh)
		{
			if(other.tag=="hit")
			{
				contact="hit";
			}
			if(other.tag=="six")
			{
				contact="six";
			}
			if(other.tag=="miss")
			{
				contact="miss";
			}
		}
	}
	void OnCollisionEnter2D(Collision2D collision) 
	{
		bool eh = true;
		if(GMC.playing == eh)
		{
			if(collision.gameObject.tag =="ground")
			{
				audioGround.Play();
			}
		}
		
	}

	void OnTriggerExit2D(Collider2D other)
	{
		if(other.tag=="world")
		{
			ballLost = true;
		}
	}



}
