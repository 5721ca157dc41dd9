using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

using Application = UnityEngine.Application;

[Serializable]
public class NextLevel : MonoBehaviour
{
	//Show splash screen then go to Main menu scene, Currently its set to wait 5 sec, increase this when needed
	
	public IEnumerator Start()
	{
		// Start runs as a coroutine, so the splash stays up for five seconds before build index 1
		// loads.
		yield return new WaitForSeconds(5);
		Application.LoadLevel(1);
	}
	
	public virtual void Update()
	{
	}
	
	public virtual void Main()
	{
	}
}
