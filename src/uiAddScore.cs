/*
 * Each enable makes the text fully opaque, then it fades by one alpha unit per second and disables
 * itself after about one second.
 */
using UnityEngine;
using UnityEngine.UI;

public class uiAddScore : MonoBehaviour
{
	public Text tm;

	public virtual void OnEnable()
	{
		Color tempColor = this.tm.color;
		tempColor.a = 1;
		
		this.tm.color = tempColor; 
	}
	
	public virtual void Update()
	{
		Color tempColor = this.tm.color;
		tempColor.a = tempColor.a - 1 * Time.deltaTime;
		
		this.tm.color = tempColor;
		
		if (this.tm.color.a <= 0)
		{
			this.gameObject.SetActive(false);
		}
	}
}
