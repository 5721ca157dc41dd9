/*
 * Shows ArrangedObjects[ButtonNo] while a single touch presses this collider and hides it when the
 * touch ends. Nothing happens while paused or while a dialog is open.
 */
using System;
using UnityEngine;

using Input = UnityEngine.Input;
using Mathf = UnityEngine.Mathf;
using RuntimePlatform = UnityEngine.RuntimePlatform;
using TouchPhase = UnityEngine.TouchPhase;
using Vector2 = UnityEngine.Vector2;

[Serializable]
public class TchDetection : MonoBehaviour
{
	public int ButtonNo;
	 
	private bool Detected = true;
	 
	public GameObject[] ArrangedObjects;
	 
	//Script to detect the Touch on the Dust in Level 1, Each dust has its own script with different Button Number
	public virtual void Update()
	{
		if (!AppController.isPaused && !AppController.isDialogue && Input.touchCount == 1)
		{
			Vector2 touchPos = new Vector2(Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position).x, Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position).y);
			// Moved frames count only while Detected is still true, which it is not after a Began
			// frame, so sliding onto this collider later in the touch shows nothing.
			if (Input.GetTouch(0).phase == TouchPhase.Began || (Input.GetTouch(0).phase == TouchPhase.Moved && Detected))
			{
				if (this.collider2D == Physics2D.OverlapPoint(touchPos))
				{
					ArrangedObjects[ButtonNo].SetActive(true);
				}
				Detected = false;
			}
			if (Input.GetTouch(0).phase == TouchPhase.Ended || Input.GetTouch(0).phase == TouchPhase.Canceled)
			{
				// The hide runs for any touch that cleared Detected, even one that began off this
				// collider.
				if (!Detected)
				{
					ArrangedObjects[ButtonNo].SetActive(false);
					Detected = true;
				}
			}
		}
	}
	
	public virtual void Main()
	{
	}
}
