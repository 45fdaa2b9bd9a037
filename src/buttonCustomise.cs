using UnityEngine;

/// <summary>
/// Holds no logic; both methods are empty.
/// </summary>
public class buttonCustomise : MonoBehaviour 
{

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
}
