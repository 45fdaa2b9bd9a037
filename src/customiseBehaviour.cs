/*
 * Loads a character slot's unlock state from PlayerPrefs key "CharacterUnlock" plus number and
 * hides the lock at 1; Unlock stores 1.
 */
using UnityEngine;

public class customiseBehaviour : MonoBehaviour 
{

	// Use this for initialization
public int number;
public int unlocked;
public bool alwaysUnlocked;
public GameObject myLock;
	void Start () {
	bool eh = true;
	if(alwaysUnlocked == eh)
	{
	Unlock();
	}
	// Read after any forced Unlock, so it then sees 1.
	unlocked = PlayerPrefs.GetInt("CharacterUnlock"+number);
	if(unlocked==1)
		{
		myLock.SetActive (false);
		}

	}
	
	// Update is called once per frame
	void Update () 
	{
	}
	public void Unlock()
	{
	unlocked = 1;
	PlayerPrefs.SetInt("CharacterUnlock"+number,unlocked);
	myLock.SetActive (false);
	}
}
