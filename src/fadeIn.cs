/*
 * Only holds a controller reference and a fadeOut flag.
 */
using UnityEngine;

public class fadeIn : MonoBehaviour 
{
public gameMasterController GMC;
public bool fadeOut;
}
