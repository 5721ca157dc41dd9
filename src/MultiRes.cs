using System;
using UnityEngine;

using Screen = UnityEngine.Screen;

[Serializable]
public class MultiRes : MonoBehaviour
{
	public virtual void Start()
	{
		// The screen never dims. The camera is forced to 16:9 whatever the screen
		// shape.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		Camera.main.aspect = 16f / 9f;
	}
	
	public virtual void Update()
	{
	}
	
	public virtual void Main()
	{
	}
}
