/*
 * Handles main menu buttons, chosen by ButtonNo, while no dialog is open. Start restores the sound
 * icon and the played flag. A press that begins on this collider plays the click sound when
 * enabled, then loads scene 3, 2 or 1, opens a store page with an analytics event, or toggles
 * sound. EscapeButton reads the SoundChk value set here to pause audio.
 */
using System;
using UnityEngine;

using AudioListener = UnityEngine.AudioListener;
using Input = UnityEngine.Input;
using PlayerPrefs = UnityEngine.PlayerPrefs;
using RuntimePlatform = UnityEngine.RuntimePlatform;
using TouchPhase = UnityEngine.TouchPhase;
using Vector2 = UnityEngine.Vector2;
using Vector3 = UnityEngine.Vector3;

[Serializable]
public class Touch : MonoBehaviour
{
	public int ButtonNo;
	 
	/// <summary>
	/// Cleared on touch begin and reset at its end, so one press acts once.
	/// </summary>
	private bool Detected = true;
	 
	public GameObject SoundOn;
	 
	public GameObject SoundOff;
	 
	
	public virtual void Start()
	{
		// A paused listener shows the off icon and clears SoundChk to match. Otherwise the icons
		// and SoundChk keep their existing state.
		if (AudioListener.pause)
		{
			SoundOff.SetActive(true);
			SoundOn.SetActive(false);
			AppController.SoundChk = false;
		}
		if (PlayerPrefs.HasKey("isPlayed"))
		{
			AppController.isPlayed = PlayerPrefs.GetInt("isPlayed");
		}
	}
	
	//Touch Detection script for Main Menu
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
					case 1: 
						Application.LoadLevel(3);
						break;
					case 2: 
						GoogleAnalytics.GAActivity.Call("generateGAEvent", "UX", "touch", "MoreGames", null);
						Application.OpenURL("market://search?q=pub:GARVAVEX+(Sample+Game+Studio)");
						break;
					case 3: 
						GoogleAnalytics.GAActivity.Call("generateGAEvent", "UX", "touch", "RateUs", null);
						Application.OpenURL("market://details?id=com.garvavex.cleanupspa");
						break;
					case 4: 
						Application.LoadLevel(2);
						break;
					case 5: 
						// Flips SoundChk and isSound together and swaps the icons.
						// AudioListener.pause follows through EscapeButton.Update, not here.
						if (AppController.SoundChk)
						{
							SoundOn.SetActive(false);
							SoundOff.SetActive(true);
							AppController.SoundChk = false;
							AppController.isSound = false;
						}
						else if (!AppController.SoundChk)
						{
							SoundOff.SetActive(false);
							SoundOn.SetActive(true);
							AppController.SoundChk = true;
							AppController.isSound = true;
						}
						break;
					case 6: 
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
