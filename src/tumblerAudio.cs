/*
 * Tick plays the tick sound at a random pitch between 0.9 and 1.1.
 */
using System;
using UnityEngine;

public class tumblerAudio : MonoBehaviour {

	public AudioSource audioTick;
	public virtual void Start ()
	{
	}
	
	public virtual void Tick()
	{
		this.audioTick.pitch = UnityEngine.Random.Range(0.9f, 1.1f);
		this.audioTick.Play();
	}
}
