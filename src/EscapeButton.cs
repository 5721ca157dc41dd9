/*
 * Maps the Escape key to an action for each scene and keeps the global audio pause in step with
 * AppController.SoundChk. Start loads the saved RateUs value. While no dialog is open, Update
 * picks a quit, the rate-us dialog or a scene load from CurrentLevel, then sets
 * AudioListener.pause.
 */
using System;
using UnityEngine;

using Application = UnityEngine.Application;
using AudioListener = UnityEngine.AudioListener;
using Input = UnityEngine.Input;
using KeyCode = UnityEngine.KeyCode;
using PlayerPrefs = UnityEngine.PlayerPrefs;
using Screen = UnityEngine.Screen;

[Serializable]
public class EscapeButton : MonoBehaviour
{
	public int CurrentLevel;
	 
	public GameObject RateUsDialogue;
	 
	//This script takes care of the Escape button in mobile and also the game audio
	public virtual void Start()
	{
		if (PlayerPrefs.HasKey("RateUs"))
		{
			AppController.RateUs = PlayerPrefs.GetInt("RateUs");
		}
	}
	
	public virtual void Update()
	{
		if (!AppController.isDialogue)
		{
			if (Input.GetKeyDown(KeyCode.Escape))
			{
				if (CurrentLevel == 1)
				{
					// On level 1 the game quits if the player has rated or never played. A player
					// who has played but not rated sees the dialog, and isDialogue then blocks
					// this handler. Any other RateUs value does nothing.
					if (AppController.RateUs == 1 || AppController.isPlayed == 0)
					{
						Application.Quit();
					}
					else if (AppController.RateUs == 0)
					{
						AppController.isDialogue = true;
						RateUsDialogue.SetActive(true);
					}
				}
				if (CurrentLevel == 4 || CurrentLevel == 5 || CurrentLevel == 6 || CurrentLevel == 7 || CurrentLevel == 8)
				{
					Application.LoadLevel(3);
				}
				if (CurrentLevel == 3)
				{
					Application.LoadLevel(1);
				}
				else if (CurrentLevel == 2)
				{
					Application.LoadLevel(CurrentLevel - 1);
				}
			}
			// This runs on every frame without a dialog, not only on Escape, so a sound toggle
			// made elsewhere takes effect here.
			if (AppController.SoundChk)
			{
				AudioListener.pause = false;
			}
			else if (!AppController.SoundChk)
			{
				AudioListener.pause = true;
			}
		}
	}
	
	public virtual void Main()
	{
	}
}
