using System;
using UnityEngine;

using Mathf = UnityEngine.Mathf;
using Screen = UnityEngine.Screen;
using Time = UnityEngine.Time;

[Serializable]
public class ResetValues : MonoBehaviour
{
	//Script to Reset the Game and Level Values before entering a New Level
	public virtual void Awake()
	{
		// Runs in Awake so these globals are reset before any Start in the new scene reads them.
		// timeScale 1 clears a leftover pause.
		AppController.LevelNo = 0;
		AppController.Score = 0;
		AppController.LevelComplete = 0;
		AppController.WinOrLoose = string.Empty;
		Time.timeScale = 1;
		AppController.isPaused = false;
		AppController.LevelName = string.Empty;
		AppController.FridgeActivate = 1;
	}
	
	public virtual void Main()
	{
	}
}
