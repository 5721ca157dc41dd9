using System;
using UnityEngine;

[Serializable]
public class GoogleAnalytics : MonoBehaviour
{
	public static AndroidJavaObject GAActivity;
	 
	//Takes the Unity player's current activity, which sends the Google Analytics screen views and events
	public virtual void Awake()
	{
		GAActivity = new AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject>("currentActivity");
	}
	
	public virtual void Main()
	{
	}
}
