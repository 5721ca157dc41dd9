using System;
using UnityEngine;

using Screen = UnityEngine.Screen;

[Serializable]
public class MultiRes : MonoBehaviour
{
	public virtual void Start()
	{
		// -1 equals SleepTimeout.NeverSleep. The camera is forced to 16:9 whatever the screen
		// shape.
		Screen.sleepTimeout = -1;
		Camera.main.aspect = 16f / 9f;
	}
	
	public virtual void Update()
	{
	}
	
	public virtual void Main()
	{
	}
}
