/*
 * Opens URL through Application.OpenURL when Pressed is invoked.
 */
using UnityEngine;

public class buttonURL : MonoBehaviour 
{
public string URL;
public void Pressed()
{
Application.OpenURL(URL);
}
}
