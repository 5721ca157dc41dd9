/*
 * Lets a single touch drag this object in 2D while the game is not paused. A touch that begins on
 * this collider, within layerToDetect, records the offset from the finger to the object. Later
 * Moved or Stationary frames make the object follow the finger at that offset, with x clamped to a
 * fixed range.
 */
using System;
using UnityEngine;

using Input = UnityEngine.Input;
using Mathf = UnityEngine.Mathf;
using RuntimePlatform = UnityEngine.RuntimePlatform;
using TouchPhase = UnityEngine.TouchPhase;
using Vector2 = UnityEngine.Vector2;
using Vector3 = UnityEngine.Vector3;

[Serializable]
public class ItemDrag : MonoBehaviour
{
	private bool detected;
	 
	/// <summary>
	/// Object position minus touch position at grab time, so the object does not jump to sit under
	/// the finger.
	/// </summary>
	private Vector2 offset;
	 
	public LayerMask layerToDetect;
	 
	//Attach this script to GameObjects that you need to become draggable
	public virtual void Update()
	{
		if (!AppController.isPaused)
		{
			if (Input.touchCount == 1)
			{
				Vector2 touchPos = new Vector2(Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position).x, Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position).y);
				if (Input.GetTouch(0).phase == TouchPhase.Began && !detected)
				{
					if (this.collider2D == Physics2D.OverlapPoint(touchPos, layerToDetect))
					{
						offset = new Vector2(transform.position.x - touchPos.x, transform.position.y - touchPos.y);
						detected = true;
					}
				}
				if ((Input.GetTouch(0).phase == TouchPhase.Moved || Input.GetTouch(0).phase == TouchPhase.Stationary) && detected)
				{
					transform.position = new Vector3(touchPos.x + offset.x, touchPos.y + offset.y, transform.position.z);
					// The x range holds on Moved and Stationary frames alike.
					Vector3 position = transform.position;
					// For example, a dragged x of 7 is held at 5.874433.
					position.x = Mathf.Clamp(position.x, -4.950924f, 5.874433f);
					transform.position = position;
				}
				if (Input.GetTouch(0).phase == TouchPhase.Ended || Input.GetTouch(0).phase == TouchPhase.Canceled)
				{
					detected = false;
				}
			}
			else
			{
				// Any touch count other than one drops the grab, so a second finger ends the drag.
				detected = false;
			}
		}
	}
	
	public virtual void Main()
	{
	}
}
