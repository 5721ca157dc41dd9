/*
 * Turns a touch on this collider into a tool or navigation action chosen by ButtonNo, ignored
 * while a dialog is open. Buttons 1 to 4 show ImageHint, Brush, Cleaner or Sponge and hide the
 * other three. Button 5 returns to scene 1 and 6 loads the result scene. Ending a touch hides
 * ImageHint again.
 */
using System;
using UnityEngine;

using Application = UnityEngine.Application;
using Input = UnityEngine.Input;
using Mathf = UnityEngine.Mathf;
using RuntimePlatform = UnityEngine.RuntimePlatform;
using TouchPhase = UnityEngine.TouchPhase;
using Time = UnityEngine.Time;
using Vector2 = UnityEngine.Vector2;

[Serializable]
public class ToolSelection : MonoBehaviour
{
	public int ButtonNo;
	 
	/// <summary>
	/// Set false on any touch begin and true again at its end, so one press fires once.
	/// </summary>
	private bool Detected = true;
	 
	public GameObject ImageHint;
	 
	public GameObject Brush;
	 
	public GameObject Cleaner;
	 
	public GameObject Sponge;
	 
	public GameObject chartBoostHelper;
	 
	public virtual void Start()
	{
	}
	
	//Each Hint Button has a different Number and triggers their task
	public virtual void Update()
	{
		if (!AppController.isDialogue && Input.touchCount == 1)
		{
			Vector2 touchPos = new Vector2(Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position).x, Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position).y);
			if (Input.GetTouch(0).phase == TouchPhase.Began && Detected)
			{
				if (this.collider2D == Physics2D.OverlapPoint(touchPos))
				{
					if (AppController.SoundChk)
					{
						SoundPoolInit.activity.Call<int>("playSound", 0, false);
					}
					switch (ButtonNo)
					{
					case 1: 
						ImageHint.SetActive(true);
						Sponge.SetActive(false);
						Cleaner.SetActive(false);
						Brush.SetActive(false);
						break;
					case 2: 
						Brush.SetActive(true);
						ImageHint.SetActive(false);
						Cleaner.SetActive(false);
						Sponge.SetActive(false);
						break;
					case 3: 
						Cleaner.SetActive(true);
						Brush.SetActive(false);
						ImageHint.SetActive(false);
						Sponge.SetActive(false);
						break;
					case 4: 
						Sponge.SetActive(true);
						Cleaner.SetActive(false);
						Brush.SetActive(false);
						ImageHint.SetActive(false);
						break;
					case 5: 
						AppController.chartBoostMainMenu = true;
						Time.timeScale = 1f;
						Application.LoadLevel(1);
						break;
					case 6: 
						// Time scale is restored before the messages are sent and the next scene
						// loads.
						Time.timeScale = 1;
						chartBoostHelper.SendMessage("ShowChartBoostTime");
						chartBoostHelper.SendMessage("CacheChartBoostMainMenu");
						// Win loads scene 7 and Loose loads scene 8. Any other WinOrLoose value
						// stays on this scene after the messages are sent.
						if (AppController.WinOrLoose == "Win")
						{
							Application.LoadLevel(7);
						}
						else if (AppController.WinOrLoose == "Loose")
						{
							Application.LoadLevel(8);
						}
						break;
					}
				}
				Detected = false;
			}
			if (Input.GetTouch(0).phase == TouchPhase.Ended || Input.GetTouch(0).phase == TouchPhase.Canceled)
			{
				if (!Detected)
				{
					ImageHint.SetActive(false);
					Detected = true;
				}
			}
		}
	}
	
	public virtual void Main()
	{
	}
}
