/*
 * Turns a touch on this collider into a scene-select action chosen by ButtonNo, ignored while a
 * dialog is open. Buttons 1 to 3 show one of the panels One, Two or Three and hide the other two.
 * Buttons 4 to 6 load the scene with the same index.
 */
using System;
using UnityEngine;

using Application = UnityEngine.Application;
using Input = UnityEngine.Input;
using TouchPhase = UnityEngine.TouchPhase;
using Vector2 = UnityEngine.Vector2;

[Serializable]
public class SceneSelectionScript : MonoBehaviour
{
	public int ButtonNo;
	 
	/// <summary>
	/// Set false when any touch begins, even elsewhere, and true again when it ends or is
	/// cancelled, so a press triggers at most once.
	/// </summary>
	private bool Detected = true;
	 
	public GameObject One;
	 
	public GameObject Two;
	 
	public GameObject Three;
	 
	
	public virtual void Start()
	{
	}
	
	//Scene Loading Script based on Button Number in the Scenes
	public virtual void Update()
	{
		if (!AppController.isDialogue && Input.touchCount == 1)
		{
			Vector2 touchPos = new Vector2(Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position).x, Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position).y);
			if (Input.GetTouch(0).phase == TouchPhase.Began && Detected)
			{
				if (this.collider2D == Physics2D.OverlapPoint(touchPos))
				{
					// Any other ButtonNo value only uses up the touch.
					switch (ButtonNo)
					{
					case 1: 
						One.SetActive(true);
						Two.SetActive(false);
						Three.SetActive(false);
						break;
					case 2: 
						Two.SetActive(true);
						One.SetActive(false);
						Three.SetActive(false);
						break;
					case 3: 
						Three.SetActive(true);
						Two.SetActive(false);
						One.SetActive(false);
						break;
					case 4: 
						Application.LoadLevel(4);
						break;
					case 5: 
						Application.LoadLevel(5);
						break;
					case 6: 
						Application.LoadLevel(6);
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
