/*
 * Acts as one button of the rate-us dialog, chosen by ButtonNo. Button 1 closes the dialog and
 * quits. Button 2 records the rating, closes the dialog, logs an analytics event and opens the
 * store page. A press counts only when it begins on this collider.
 */
using System;
using UnityEngine;

using Application = UnityEngine.Application;
using Input = UnityEngine.Input;
using PlayerPrefs = UnityEngine.PlayerPrefs;
using TouchPhase = UnityEngine.TouchPhase;
using Vector2 = UnityEngine.Vector2;

[Serializable]
public class RateUsDialogueBox : MonoBehaviour
{
	public int ButtonNo;
	 
	/// <summary>
	/// Cleared on any touch begin, even one off this button, and set again when that touch ends or
	/// is cancelled, so a held finger fires only once.
	/// </summary>
	private bool Detected = true;
	 
	public GameObject DialogPanel;
	 
	public virtual void Start()
	{
	}
	
	//Script for Rate us dialogue box when user presses the escape button on Main Menu results in the RateUs dialogue
	public virtual void Update()
	{
		if (Input.touchCount == 1)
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
						DialogPanel.SetActive(false);
						AppController.isDialogue = false;
						Application.Quit();
						break;
					case 2: 
						// A stored RateUs value is kept; otherwise 1 is stored. Either way
						// AppController.RateUs ends up matching PlayerPrefs, and a 1 makes
						// EscapeButton quit at once from then on.
						if (PlayerPrefs.HasKey("RateUs"))
						{
							AppController.RateUs = PlayerPrefs.GetInt("RateUs");
						}
						else
						{
							PlayerPrefs.SetInt("RateUs", 1);
							AppController.RateUs = PlayerPrefs.GetInt("RateUs");
						}
						AppController.isDialogue = false;
						DialogPanel.SetActive(false);
						GoogleAnalytics.GAActivity.Call("generateGAEvent", "UX", "touch", "RateUs", null);
						Application.OpenURL("market://details?id=com.garvavex.cleanupspa");
						break;
					}
				}
				Detected = false;
			}
			if (Input.GetTouch(0).phase == TouchPhase.Ended || Input.GetTouch(0).phase == TouchPhase.Canceled)
			{
				if (!Detected)
				{
					Detected = true;
				}
			}
		}
	}
	
	public virtual void Main()
	{
	}
}
