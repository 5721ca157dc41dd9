/*
 * Handles end-of-level buttons, chosen by ButtonNo, while no dialog is open. A press that begins
 * on this collider plays the click sound if sound is on, restores normal time scale and loads a
 * scene. Button 0 marks the game as played and loads scene 3, 1 reloads the level named by
 * AppController.LevelName, and 2 returns to scene 1.
 */
using System;
using UnityEngine;

using Application = UnityEngine.Application;
using Input = UnityEngine.Input;
using Mathf = UnityEngine.Mathf;
using PlayerPrefs = UnityEngine.PlayerPrefs;
using RuntimePlatform = UnityEngine.RuntimePlatform;
using TouchPhase = UnityEngine.TouchPhase;
using Time = UnityEngine.Time;
using Vector2 = UnityEngine.Vector2;

[Serializable]
public class Tch : MonoBehaviour
{
	public int ButtonNo;
	 
	/// <summary>
	/// Cleared on each touch begin and reset on end or cancel, so a held finger fires once.
	/// </summary>
	private bool Detected = true;
	 
	//Touch Detection script for Replay and Next Level buttons
	public virtual void Start()
	{
	}
	
	//Attach this script to the GameObjects for which it will detect Touch.
	public virtual void Update()
	{
		if (!AppController.isDialogue && Input.touchCount == 1)
		{
			Vector2 touchPos = new Vector2(Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position).x, Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position).y);
			if (Input.GetTouch(0).phase == TouchPhase.Began && Detected)
			{
				if (this.collider2D == Physics2D.OverlapPoint(touchPos))
				{
					if (AppController.SoundChk)
					{
						SoundPoolInit.activity.Call<int>("playSound", 0, false);
					}
					switch (ButtonNo)
					{	
					case 0: 
						PlayerPrefs.SetInt("isPlayed", 1);
						AppController.isPlayed = PlayerPrefs.GetInt("isPlayed");
						Time.timeScale = 1f;
						Application.LoadLevel(3);
						break;
					case 1: 
						Time.timeScale = 1f;
						// Spa, Room and Beach map to scenes 4, 5 and 6. Any other name loads
						// nothing, though time scale has already been reset.
						if (AppController.LevelName == "Spa")
						{
							Application.LoadLevel(4);
						}
						if (AppController.LevelName == "Room")
						{
							Application.LoadLevel(5);
						}
						if (AppController.LevelName == "Beach")
						{
							Application.LoadLevel(6);
						}
						break;
					case 2: 
						AppController.chartBoostMainMenu = true;
						Time.timeScale = 1f;
						Application.LoadLevel(1);
						break;
					}
				}
				Detected = false;
			}
			if (Input.GetTouch(0).phase == TouchPhase.Ended || Input.GetTouch(0).phase == TouchPhase.Canceled)
			{
				if (!Detected)
				{
					Detected = true;
				}
			}
		}
	}
	
	public virtual void Main()
	{
	}
}
