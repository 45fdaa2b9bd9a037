/*
 * Checks the ball's lost flag every frame and, when it is set, respawns the ball at this object's
 * position and pushes it left and slightly up.
 */
using UnityEngine;

public class ballController : MonoBehaviour {
	public GameObject ball;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		bool eh = true;
		if(ball.GetComponent<ballBehaviour>().ballLost == eh)
		{
			Reset();
		}
	}
	public void Play()
	{
		ball.gameObject.SetActive(true);
		ball.GetComponent<ballBehaviour>().rb.AddForce(new Vector2(-20, 2.5f),ForceMode2D.Force);
	}
	public void Reset()
	{
		ball.GetComponent<ballBehaviour>().rb.velocity = new Vector2(0,0);
		ball.gameObject.SetActive(false);
			
			// Clearing the flag stops Update from resetting again next frame; velocity is zeroed
			// both before and after the move.
			ball.GetComponent<ballBehaviour>().ballLost = false;
			ball.transform.position = transform.position;
			ball.GetComponent<ballBehaviour>().rb.velocity = new Vector2(0,0);
			Play();





	}
}
