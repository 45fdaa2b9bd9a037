/*
 * Shows the best score from the main camera's game master controller, rewriting the text every
 * frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class uiBestScore : MonoBehaviour {
	
	public Text tm;
	public gameMasterController GMC;
	
	public virtual void Start()
	{
		GMC = (gameMasterController)Camera.main.GetComponent(typeof(gameMasterController));
	}
	
	public virtual void Update () { 
		this.tm.text = "" + GMC.bestScore;
	}
}
