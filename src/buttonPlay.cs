/*
 * A tap whose 2D raycast hits this object's collider calls hideMenu on the main camera's
 * gameMasterController, and HideMenu calls that controller's gameStart.
 */
using UnityEngine;

public class buttonPlay : MonoBehaviour {
Ray ray;
RaycastHit2D rayCastTap;
	// Use this for initialization
	void Start () 
	{

	}
	
	// Update is called once per frame
	void Update () 
	{
		if(Input.GetMouseButtonDown(0))
		{
		rayCastTap = Physics2D.Raycast((Vector2)Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);
			if(rayCastTap.transform == gameObject.transform)
			{
			Camera.main.GetComponent<gameMasterController>().hideMenu();			
			}
		}
	}
	public void HideMenu()
	{
	Camera.main.GetComponent<gameMasterController>().gameStart();
	}
}
