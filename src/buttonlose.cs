/*
 * ShowMenu runs the controller's gameOver coroutine, hosted on this component.
 */
using UnityEngine;

public class buttonlose : MonoBehaviour 
{
public gameMasterController GMC;
	Ray ray;
RaycastHit2D rayCastTap;
	// Use this for initialization
	void Start () 
	{
	GMC = (gameMasterController) Camera.main.GetComponent(typeof(gameMasterController));
	}

	public void ShowMenu()
	{
	StartCoroutine(GMC.gameOver());
	}

}
