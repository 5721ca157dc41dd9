using System;
using UnityEngine;

using Debug = UnityEngine.Debug;

[Serializable]
public class GAScreenLog : MonoBehaviour
{
	//Initialize Google Analytics Screen Log
	//attach this to the object that should save event in each scene
	public string screenName;
	 
	
	public virtual void Start()
	{
		// Logs one screen view per scene load with the Inspector-set screenName, through the Java
		// GA activity.
		GoogleAnalytics.GAActivity.Call("generateGAScreenView", screenName);
	}
	
	public virtual void Update()
	{
	}
	
	public virtual void Main()
	{
	}
}
