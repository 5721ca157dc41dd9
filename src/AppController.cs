using System;
using UnityEngine;

using Screen = UnityEngine.Screen;

[Serializable]
public class AppController : MonoBehaviour
{
	//The values that the scripts share across scenes; sound is on until the player turns it off
	public static bool SoundChk = true;
	 
	public static bool isSound = true;
	 
	public static bool isEating = true;
	 
	public static bool isDialogue;
	 
	public static bool isPaused;
	 
	public static bool chartBoost;
	 
	public static bool chartBoostMainMenu;
	 
	public static int RateUs;
	 
	public static int isPlayed;
	 
	public static int LevelNo;
	 
	public static int LevelComplete;
	 
	public static int Score;
	 
	public static int FridgeActivate;
	 
	public static string WinOrLoose = string.Empty;
	 
	public static string LevelName = string.Empty;
	 
	//The game is laid out for a 1280x720 screen; these scale a length to the real one
	public static float getMWidth(float x)
	{
		return x * Screen.width / 1280f;
	}
	
	public static float getMHeight(float y)
	{
		return y * Screen.height / 720f;
	}
	
	public virtual void Main()
	{
	}
}
