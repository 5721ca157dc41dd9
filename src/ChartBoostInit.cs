/*
 * Sets the shared AppController.chartBoost flag each time this object is enabled; Update and Main
 * do nothing.
 */
using System;
using UnityEngine; 

using Application = UnityEngine.Application;

[Serializable]
public class ChartBoostInit : MonoBehaviour
{
	public virtual void OnEnable()
	{
		if (!AppController.chartBoost)
		{
			AppController.chartBoost = true;
		}
	}
	
	public virtual void Update()
	{
	}
	
	public virtual void Main()
	{
	}
}
