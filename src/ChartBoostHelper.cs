using System;
using UnityEngine;

[Serializable]
public class ChartBoostHelper : MonoBehaviour
{
	//Receives the ad messages of myGui and ToolSelection, and shows the MainMenu ad on coming back to the menu
	public virtual void Start()
	{
		if (AppController.chartBoostMainMenu)
		{
			Chartboost.ShowInterstitial("MainMenu");
			AppController.chartBoostMainMenu = false;
		}
	}
	
	public virtual void ShowChartBoostTime()
	{
		Chartboost.ShowInterstitial("Time");
	}
	
	public virtual void CacheChartBoostMainMenu()
	{
		Chartboost.CacheInterstitial("MainMenu");
	}
	
	public virtual void CacheChartBoostLoopEnd()
	{
		Chartboost.CacheInterstitial("LoopEnd");
	}
	
	public virtual void Main()
	{
	}
}
