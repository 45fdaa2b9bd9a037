/*
 * Shows the local clock time as 24-hour hours and minutes, refreshed every 0.2 seconds by a
 * coroutine started in Start.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class uiTime : MonoBehaviour {

	public Text tm;

	public virtual void Start () {
		StartCoroutine(Updatetime());
	}
    
    
	public virtual IEnumerator Updatetime() {
        while( true )
		{
			DateTime today = DateTime.Now;
			this.tm.text = today.ToString("HH:mm");
			yield return new WaitForSeconds(0.2f);
		}
	}
}
