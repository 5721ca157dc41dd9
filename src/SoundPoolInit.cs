using System;
using UnityEngine;

[Serializable]
public class SoundPoolInit : MonoBehaviour
{
	public static AndroidJavaObject activity;
	 
	//Takes the Unity player's current activity, whose sound pool plays the game's sounds
	public virtual void Awake()
	{
		activity = new AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject>("currentActivity");
	}
	
	public virtual void Main()
	{
	}
}
