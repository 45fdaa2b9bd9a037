/*
 * Runs a paid spin that unlocks a random character. SetUp reads the character count and readies
 * one spin; clicking this object's collider calls Spin, which takes 100 coins, saves the balance
 * and sets the animator speed to 6. Update shrinks that speed by 2% each frame, and once it drops
 * to 0.05 Win picks the character, saves the choice and unlock count, and opens customisation.
 */
using System;
using UnityEngine;
using JetBrains.Annotations;

using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class unlockManager : MonoBehaviour
{
	public RaycastHit2D rayDown;
	public GameObject tumbler;
	
	public Animator anim;
	public bool readySpin;
	public bool spinning;
	
	public float animSpeed;
	
	public gameMasterController GMC;
	
	public customiseManager ctmMngr;
	public int roll;
	public int characterNo;
	
	public GameObject closeButton;
	
	public virtual void Start()
	{
		GMC = (gameMasterController)Camera.main.GetComponent(typeof(gameMasterController));
		this.anim.speed = 0;
	}
	
	public virtual void Update()
	{
		bool cond = true;
		
		this.anim.speed = this.anim.speed * 0.98f;
		this.animSpeed = this.anim.speed;
		
		if (Input.GetMouseButtonDown(0))
		{
			print("1");
			// A zero-direction raycast from the click's world point returns the collider under the
			// cursor, if any.
			this.rayDown = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);
			print("hit " + this.rayDown.transform);
			
			if (this.rayDown.transform == this.gameObject.transform)
			{
				print("2");
				this.Spin();
				
				((buttonGeneric)closeButton.GetComponent(typeof(buttonGeneric))).hide();
			}
		}


		if (this.spinning == cond)
		{
			if (this.anim.speed <= 0.05f)
			{
				this.spinning = false;
				this.Win();
			}
		}
	}
	
	public virtual void OnAwake()
	{
	}
	
	public virtual void Win()
	{
		// Integer Range excludes its upper bound, so with 12 options this picks an index from 8 to
		// 11.
		this.roll = UnityEngine.Random.Range(8, this.characterNo);
		this.GMC.characterSelect = this.roll;
		
		this.GMC.CharacterUnlockClose();		
		this.GMC.Customise();
		
		StartCoroutine(this.ctmMngr.UnlockPrize());

		PlayerPrefs.SetInt("CharacterSelect", GMC.characterSelect);
		
		this.GMC.reportCharactersUnlocked ++;
		PlayerPrefs.SetInt("CharactersUnlocked", (int)this.GMC.reportCharactersUnlocked);		

	}
	
	public virtual void SetUp()
	{
		this.characterNo = this.ctmMngr.options.Length; // Customise Characters minigame
		
		this.anim.speed = 1;
		this.readySpin = true;
	}
	
	public virtual void Spin()
	{
		bool cond = true;
		
		if (this.readySpin == cond)
		{
			
			print("3");
			this.GMC.playerCoins -= 100;
			PlayerPrefs.SetInt("Player Coins", this.GMC.playerCoins);		
			
			print("spin");
			this.readySpin = false;
			this.anim.speed = 6;
			this.spinning = true;
		}
	}
}
