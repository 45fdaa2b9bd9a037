/*
 * Fades the attached AudioSource toward max while the main camera's gameMasterController is not
 * playing and toward zero while it is, and persists across scene loads.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class audioTheme : MonoBehaviour 
{
	public float max;
	public float target;
	public float vol;
	public gameMasterController GMC;
	public AudioSource u;

	// Use this for initialization
	void Start () 
	{
		DontDestroyOnLoad(this);
	}
	
	// Update is called once per frame
	void Update () 
	{
		bool eh = true;
		if(GMC!=null)
		{
		if(GMC.playing==eh)
		{
			target = 0;
		}
		else
		{
			target = max;
		}
		}
		// Lerping by deltaTime each frame closes a share of the remaining gap, so the fade slows
		// as it nears the target.
		vol = Mathf.Lerp(vol, target, 1 * Time.deltaTime);
		u.volume = vol;
	}
	void OnLevelWasLoaded ()
	{
		// Each scene has its own main camera, so the controller is looked up again after every
		// load.
		GMC = (gameMasterController) Camera.main.GetComponent(typeof(gameMasterController));
	}
}
