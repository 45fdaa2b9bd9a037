using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Runs one ball at a time: swing timing, what a contact scores, bowling difficulty and the end of
/// a round.
/// </summary>
public class gamePlay : MonoBehaviour
{
	public static gameMasterController GMC;

	public cameraShake GCS;  // c#
	
	public GameObject ball;  // fe
	public ballBehaviour ballBhvr; // c#
	public GameObject hitBox;  // fe
	public GameObject sixBox;  // fe
	public AudioSource audioSwing;  // fe
	public AudioSource audioHit;  // fe
	public AudioSource audioSix;  // fe
	
	public bool ballHit; // c#
	public GameObject ballCtrl;  // fe
	public GameObject addScore1;  // fe
	public GameObject addScore6;  // fe
	
	public float ballDist;   // c#
	public float upForce;    // c#
	public bool swingReady;
	
	public ParticleSystem FXHit;
	public ParticleSystem FXSix;
	
	public float throwStrength;
	public float throwHeight;
	
	public float throwStrengthMin;
	public float throwStrengthMax;
	public float throwHeightMin;
	public float throwHeightMax;
	
	public GameObject bowler;
	
	/// <summary>
	/// One frame at 60 fps in seconds; the waits in swing are written as multiples of it.
	/// </summary>
	public float frames = 0.016666f;
	
	public float difficulty;
	public float hits = 0f;
	
	public GameObject world;
	
	public virtual void  Start ()
	{
		GMC = (gameMasterController)Camera.main.GetComponent(typeof(gameMasterController));
		GCS = (cameraShake)Camera.main.GetComponent(typeof(cameraShake));
		
		this.ballBhvr = (ballBehaviour)ball.GetComponent(typeof(ballBehaviour));
	}
	
	public virtual void Update ()
	{
		bool cond = true;
		
		this.ballDist = this.ball.transform.position.x - this.transform.position.x;
		
		// Lift after contact falls as the ball gets further along x from the batter: a gap of 0
		// gives 30, and a gap of 0.3 gives 0.
		this.upForce = 30 - 10 * (this.ballDist * 10);	
		
		if (Input.GetMouseButtonDown(0) && this.swingReady == cond)
		{
			StartCoroutine(this.swing());
		}
		
		// ballHit is set at once in hit and six, so a contact starts its coroutine only once.
		if (this.ballBhvr.contact == "hit" && !this.ballHit)
		{
			StartCoroutine(this.hit());
		}
		
		if (this.ballBhvr.contact == "six" && !this.ballHit)
		{
			StartCoroutine(this.six());
		}
		
		// miss clears contact before its first yield, so this starts it only once.
		if (this.ballBhvr.contact == "miss" && !this.ballHit)
		{
			StartCoroutine(this.miss());
		}
		
		if (((ballBehaviour)ball.GetComponent(typeof(ballBehaviour))).ballLost == cond)
		{
		}
	}
	
	public virtual IEnumerator swing()
	{
		bool cond = true;
		
		this.swingReady = false;
		
		// 29 frames in blender - bat over shoulder ready - start here
		((Animator)GetComponent(typeof(Animator))).SetBool("swing", true);
		// 33 frames - now swinging
		
		// play audio
		this.audioSwing.Play();
		// enable this guy
		hitBox.SetActive( true );
		// Hit window is about 0.01 s, then a six window of about 0.004 s, then hit again. The six
		// window sits in the middle of the swing.
		yield return new WaitForSeconds(0.625f * frames);
		
		// turn off animation flags
		((Animator)GetComponent(typeof(Animator))).SetBool("swing", false);
		
		// move on to next collider now ball has left hit box
		hitBox.SetActive( false );
		sixBox.SetActive( true );
		yield return new WaitForSeconds(0.25f * frames);
		
		hitBox.SetActive( true );
		sixBox.SetActive( false );
		yield return new WaitForSeconds(0.625f * frames);
		
		// disable
		hitBox.SetActive( false );
		sixBox.SetActive( false );
		// About 0.42 s of recovery before the next swing is allowed.
		yield return new WaitForSeconds(25 * frames);
		
		// if ball not missed - ready for next swing
		if (GMC.playing == cond)
		{
			this.swingReady = true;
		}
		
		// clear the ball at end new of animation
		if (this.ballBhvr.contact == "miss")
		{
			StartCoroutine(this.miss());
		}
	}
	
	public virtual void SetUp()
	{
		this.ballBhvr.contact = string.Empty;
		this.ballHit = false;
		((ballBehaviour)ball.GetComponent(typeof(ballBehaviour))).rb.velocity = new Vector2(0,0);
		((ballBehaviour)ball.GetComponent(typeof(ballBehaviour))).rb.Sleep();
		
		ball.SetActive(false);

		((ballBehaviour)ball.GetComponent(typeof(ballBehaviour))).ballLost = false;
		
		// puts ball in bowlers hand
		ball.transform.position = this.ballCtrl.transform.position;
		((ballBehaviour)ball.GetComponent(typeof(ballBehaviour))).rb.velocity = new Vector2(0,0);
		
		StartCoroutine(Play());
	}
	
	public virtual IEnumerator Play()
	{
		bool cond = true;
		
		if (GMC.playing == cond)
		{
			// Grows slowly with hits: 0 hits gives 0, and 2 hits give ln(11)/5 ≈ 0.48. That widens
			// strength to 13.1–21.8 and height to 0.12–5.4.
			this.difficulty = (float) (Math.Log(5*this.hits + 1)/5);
						
			this.throwStrengthMin = 16 + ( -6 * this.difficulty);
			this.throwStrengthMax = 16 + 12 * this.difficulty;
			// Goes below zero from the third hit on (ln(16)/5 ≈ 0.55 gives −0.33), so low balls
			// become possible.
			this.throwHeightMin = 3 + ( -6 * this.difficulty);
			this.throwHeightMax = 3 + 5 * this.difficulty;
			
			((Animator)bowler.GetComponent(typeof(Animator))).SetBool("bowlReady", true);
			yield return new WaitForSeconds(0.6f);
				
			ball.SetActive(true);
			((Animator)bowler.GetComponent(typeof(Animator))).SetBool("bowlReady", false);
			
			// Negated so the force points toward negative x.
			this.throwStrength = UnityEngine.Random.Range(-this.throwStrengthMin, -this.throwStrengthMax);
			this.throwHeight = UnityEngine.Random.Range(this.throwHeightMin, this.throwHeightMax);
			
			((ballBehaviour)ball.GetComponent(typeof(ballBehaviour))).rb.AddForce(new Vector2(this.throwStrength, this.throwHeight), ForceMode2D.Force);
		}
	}
	
	/// <summary>
	/// Called after a hit or six. The next ball is bowled only while the round is still live.
	/// </summary>
	public virtual void Reset()
	{
		bool cond = true;
		
		this.world.SetActive(true);
		this.ballBhvr.contact = string.Empty;
		this.ballHit = false;
		((ballBehaviour)ball.GetComponent(typeof(ballBehaviour))).rb.velocity = new Vector2(0,0);
		((ballBehaviour)ball.GetComponent(typeof(ballBehaviour))).rb.Sleep();
		
		ball.SetActive(false);
		
		((ballBehaviour)ball.GetComponent(typeof(ballBehaviour))).ballLost = false;
		
		// puts ball in bowlers hand
		ball.transform.position = this.ballCtrl.transform.position;
		
		// now we know we aren't calling late miss back in and normal flow applied...
		if (GMC.playing == cond)
		{
			this.swingReady = true;
			((ballBehaviour)ball.GetComponent(typeof(ballBehaviour))).rb.velocity = new Vector2(0,0);
			
			StartCoroutine(Play());
		}
	}
	
	public virtual IEnumerator hit()
	{
		bool cond = true;
		
		if (GMC.playing == cond)
		{
			// block contact loop
			this.ballHit = true;
			
			// add a point on tumbler
			GMC.currentScore += 1;
			
			// report profile stats
			GMC.totalHits += 1;
			
			// hit difficulty
			this.hits += 1;
			
			// break SIX row
			GMC.SIXsRow = 0;
			
			// Play the Particle effect
			FXHit.Play();
			
			// Play audio
			this.audioHit.Play();
			
			// Add Force Up to ball after HIT;
			((ballBehaviour)ball.GetComponent(typeof(ballBehaviour))).rb.AddForce(new Vector2(50, this.upForce), ForceMode2D.Force);
			
			yield return new WaitForSeconds(0.25f);
			
			// turn on UI
			addScore1.SetActive(true);
			
			yield return new WaitForSeconds(0.75f);
			
			// reset
			this.Reset();
		}
	}
	
	public virtual IEnumerator six()
	{
		bool cond = true;
		
		if (GMC.playing == cond)
		{
			// block contact loop
			this.ballHit = true;
			
			// add a point on tumbler
			GMC.currentScore += 6;
			
			// report profile stats
			GMC.totalSixs += 1;
			
			// hit difficulty
			this.hits += 1;
			
			// shake the camera pixel style
			cameraShake.shakeInt = 50;
			
			// another SIX
			GMC.SIXsRow += 1;
			
			// Set only on exactly the third six in a row; a plain hit resets the run to 0.
			if (GMC.SIXsRow == 3)
			{
				GMC.SIXSIXSIX = true;
			}
			
			// Play the Particle effect
			FXSix.Play();
			
			// Play audio
			this.audioSix.Play();
			
			// pixel style - stop time - cool for 1/4 second
			Time.timeScale = 0.0000001f;
			// WaitForSeconds counts scaled time, so 0.25 × 1e-7 scaled seconds lasts about 0.25
			// real seconds.
			yield return new WaitForSeconds(0.25f * Time.timeScale);
			
			// back on - still want to sense contact though
			Time.timeScale = 1;
			((ballBehaviour)ball.GetComponent(typeof(ballBehaviour))).rb.AddForce(new Vector2(80, this.upForce * 3), ForceMode2D.Force);
			
			yield return new WaitForSeconds(0.25f);
			
			// turn on UI
			addScore6.SetActive(true);
			
			yield return new WaitForSeconds(0.75f);
			
			// reset
			Reset();
		}
	}
	
	/// <summary>
	/// Ends the round, whether started from Update or from the end of swing.
	/// </summary>
	public virtual IEnumerator miss()
	{
		// turn off gameplay
		GMC.playing = false;
		
		// Keep hit disabled
		hitBox.SetActive(false);
		sixBox.SetActive(false);
		
		// clear per-ball carry vars
		this.ballBhvr.contact = string.Empty;
		// Next round bowls again from difficulty 0.
		this.hits = 0;
		
		this.ballHit = false;
		
		yield return new WaitForSeconds(0.5f);
		
		this.swingReady = false;
		
		// end score
		this.world.SetActive(false);
		
		StartCoroutine(GMC.gameOver());
	}
}
