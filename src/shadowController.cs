/*
 * Each frame, snaps this object's y position to zero, keeping x and z.
 */
using UnityEngine;

public class shadowController : MonoBehaviour {

	public virtual void Start ()
	{
	}
	
	public virtual void Update () {
		
		int ysnap = 0;
		Vector3 tempV;
		tempV = this.transform.position;
		
		tempV.y = ysnap;
		
		this.transform.position = tempV;
		
	}
} 
