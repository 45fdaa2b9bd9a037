/*
 * Animates an element between its placed pose and a hidden pose shifted by offsetTransform and
 * scaled to offsetScale. It starts hidden, then once offsetDelay seconds have passed since the
 * last show or Start, it eases toward whichever pose show or hide targeted last.
 */
using UnityEngine;
using GooglePlayGames;

public class buttonGeneric : MonoBehaviour {
	public Vector3 offsetTransform;
	private Vector3 showLoc;
	private Vector3 hideLoc;
	public Vector3 offsetScale;
	private Vector3 showSca;
	private Vector3 hideSca;
	private Vector3 tgtLoc;
	private Vector3 tgtSca;
	public float offsetDelay;
	private float startTime;
	public bool autoShow;

	// Use this for initialization
	void Start () 
	{
	showLoc = transform.localPosition;
	showSca = transform.localScale;

	hideLoc = showLoc+offsetTransform;
	// The hidden scale is offsetScale itself, not an offset added to the shown scale.
	hideSca = offsetScale;
	transform.localPosition = showLoc+offsetTransform;
	transform.localScale = offsetScale;

	startTime = Time.time;
	setUp();
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(Time.time>startTime+offsetDelay)
		{
		transform.localPosition = Vector3.Lerp(transform.localPosition,tgtLoc,Time.deltaTime*8); 
		transform.localScale = Vector3.Lerp(transform.localScale,tgtSca,Time.deltaTime*8); 
		}
	}
	public void setUp()
	{
		bool eh = true;
			tgtLoc = hideLoc; 
			tgtSca = hideSca; 
		if(autoShow == eh)
		{
		   show();
		}
		
	}
	public void hide()
	{
		tgtLoc = hideLoc; 
		tgtSca = hideSca; 
	}
	public void show()
	{
		// Restarting the timer makes every show wait offsetDelay again, while hide moves at once.
		startTime = Time.time;
		tgtLoc = showLoc; 
		tgtSca = showSca; 
	}
}
