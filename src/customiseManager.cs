/*
 * Drives a character carousel: Update moves the bar with per-frame finger movement, eases the
 * nearest option into place after release, and tracks the option nearest x = 0 for the select
 * icon, Select and unlocking. While autoSlide is on (set by SetUp, cleared by any tap), the
 * controller's characterSelect overrides that pick.
 */
using UnityEngine;
using System.Collections;

public class customiseManager : MonoBehaviour 
{
public gameMasterController GMC;
public RaycastHit2D rayDown;
public RaycastHit2D ray;
public GameObject bar;
public float holdStartX;
public float holdNewX;
public float holdDiff;
public float lastFrameX;
public float thisFrameX;
public float dragSpeed;

public float scrollStartX;

public bool hold;


public GameObject[] options;
public float optionX;
public float optionClosestX;
public GameObject optionClosest;
public float offset;

public GameObject game;
public GameObject selectIcon;

public bool autoSlide; 

public GameObject winFX;


	// Use this for initialization
	void Start () {
	GMC = (gameMasterController) Camera.main.GetComponent(typeof(gameMasterController));
	options = new GameObject[bar.transform.childCount];
	
	int i;
		for(i = 0; i<options.Length; i++)
		{
		options[i] = bar.transform.GetChild(i).gameObject;
		}	
	// Needs at least seven children; option 6 is the pick until Update measures distances.
	optionClosest = options[6];
	}
	public void SetUp()
	{
	autoSlide = true;
	}
	
	// Update is called once per frame
	void Update () 
	{
		bool eh = true;
		int i;

		selectIcon.transform.position = new Vector3(Mathf.Lerp(selectIcon.transform.position.x, optionClosest.transform.position.x-offset,10*Time.deltaTime), selectIcon.transform.position.y, selectIcon.transform.position.z);
		if(Input.GetMouseButtonDown(0))
		{
		// Any tap, even off the carousel, stops the prize particles and cancels autoSlide; only a
		// tap on this collider starts a drag.
		winFX.GetComponent<ParticleSystem>().emissionRate = 0;
		autoSlide = false;
		rayDown = Physics2D.Raycast((Vector2)Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);
			if(rayDown.transform == gameObject.transform)
			{
			holdStartX = rayDown.point.x; 
			scrollStartX = bar.transform.position.x; 
			hold = true;
			lastFrameX = rayDown.point.x;
			}
		}
		
		if(Input.GetMouseButtonUp(0))
		{
		hold = false;
		}

	if(hold==eh)
	{
		ray = Physics2D.Raycast((Vector2)Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);
		// A ray that misses every collider has no point; the last x stands until the finger is back on one.
		if(ray.transform != null)
		{
		holdNewX = ray.point.x; 
		thisFrameX = ray.point.x; 
		}
		// Finger movement per frame becomes bar movement: going from x 1.0 to 1.3 shifts the bar
		// 0.3.
		dragSpeed = thisFrameX - lastFrameX;
	}
	else
	{
	// Released, the bar eases toward placing the closest option at offset, while leftover drag
	// shrinks 10% per frame: 0.3, 0.27, 0.243.
	bar.transform.position = new Vector3(Mathf.Lerp(bar.transform.position.x, -optionClosest.transform.localPosition.x+offset, 2.5f*Time.deltaTime), bar.transform.position.y, bar.transform.position.z);
	dragSpeed *= 0.9f;
	}

	
	
		for(i =0; i<options.Length;i++)
		{
		optionX = options[i].transform.position.x;
		optionX = Mathf.Abs(optionX);
			if(optionX<optionClosestX)
			{
			optionClosest = options[i];
			optionClosestX = optionX;
			}
		
		}
		// Reset so the next frame's search starts fresh; only options with absolute x under 100
		// can win, and ties keep the lower index.
		optionClosestX = 100;



	holdDiff = holdNewX-holdStartX; 

		bar.transform.position = new Vector3(bar.transform.position.x + dragSpeed, bar.transform.position.y, bar.transform.position.z);


	// When not holding, this keeps the last x from the drag.
	lastFrameX = thisFrameX; 



	if(autoSlide == eh)
	{
	// characterSelect must be a valid options index.
	optionClosest = options[GMC.characterSelect];
	}


	}

public void Select()
{

	// Only unlocked options are selectable; the choice is saved to PlayerPrefs, passed to the
	// game's Animator, and CustomiseClose is called.
	if(optionClosest.GetComponent<customiseBehaviour>().unlocked == 1)
	{
	GMC.characterSelect = optionClosest.GetComponent<customiseBehaviour>().number;
	PlayerPrefs.SetInt("CharacterSelect",GMC.characterSelect);
	game.GetComponent<Animator>().SetInteger("characterSelect",GMC.characterSelect);
	GMC.CustomiseClose();
	print("selected "+GMC.characterSelect);
	}
}
public void UnlockSelected()
{
optionClosest.GetComponent<customiseBehaviour>().Unlock();
}
/// <summary>
/// Unlocks whichever option is closest after the one-second wait, which may differ if the bar moved
/// meanwhile.
/// </summary>
public IEnumerator UnlockPrize()
{
winFX.GetComponent<ParticleSystem>().emissionRate = 20;
yield return new WaitForSeconds(1);
optionClosest.GetComponent<customiseBehaviour>().Unlock();
}
}
