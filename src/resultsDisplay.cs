/*
 * Hides its own game object as soon as the scene starts.
 */
using UnityEngine;

public class resultsDisplay : MonoBehaviour {

	public virtual void Start ()
	{
		this.gameObject.SetActive(false);  
	}
	
	public virtual void Update () {
	
	}
	
} 
