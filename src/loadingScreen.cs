/*
 * After a 2.5 second wait, fades this object's material alpha by 0.025 per frame (40 frames from
 * fully opaque), then loads the scene named in levelName.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class loadingScreen : MonoBehaviour {

	public string levelName;
	public bool fadeOut;
	

	public virtual IEnumerator Start () {
		yield return new WaitForSeconds(2.5f);
		fadeOut = true;
	}
	
	public virtual void Update () {
		bool cond = true;
		 
		if ( this.GetComponent<Renderer>().material.color.a > 0 && this.fadeOut == cond )
		{
			Color tempColor = this.gameObject.GetComponent<Renderer>().material.color;
			tempColor.a = tempColor.a - 0.025f;
			this.gameObject.GetComponent<Renderer>().material.color = tempColor;
		}
		
		// This check ignores fadeOut, so a material that starts fully transparent loads the scene
		// straight away.
		if ( this.GetComponent<Renderer>().material.color.a <= 0 )
		{
			Application.LoadLevel( this.levelName);
		}
	}
} 
