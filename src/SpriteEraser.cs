/*
 * Erases parts of this object's sprite where the player touches or clicks, while
 * AppController.isEating is set. Awake swaps the sprite for one built on a pixel copy of its
 * texture, so edits stay on this instance. Update finds a hit on this collider and calls Eating,
 * which stamps dummyTexture into that copy.
 */
using System;
using UnityEngine;

using Application = UnityEngine.Application;
using Input = UnityEngine.Input;
using Mathf = UnityEngine.Mathf;
using RuntimePlatform = UnityEngine.RuntimePlatform;
using TouchPhase = UnityEngine.TouchPhase;
using Color = UnityEngine.Color;
using Vector2 = UnityEngine.Vector2;
using Vector3 = UnityEngine.Vector3;

[Serializable]
public class SpriteEraser : MonoBehaviour
{
	public Texture2D dummyTexture;
	 
	private Sprite originalSprite;
	 
	private Texture2D originalTextureDummy;
	 
	private Texture2D maskedTexture;
	 
	private Color colorPixel;
	 
	/// <summary>
	/// Set after a hit so one press erases once. It is cleared when the touch ends, when the touch
	/// count is not one, and on every frame without a fresh mouse press.
	/// </summary>
	private bool detected;
	 
	public virtual void Awake()
	{
		CreateDummySprite();
	}
	
	public virtual void CreateDummySprite()
	{
		// The source texture must be readable for GetPixels. The copy takes the whole texture, not
		// just the sprite rect.
		originalSprite = ((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).sprite;
		int originalWidth = originalSprite.texture.width;
		int originalHeight = originalSprite.texture.height;
		originalTextureDummy = new Texture2D(originalWidth, originalHeight);
		originalTextureDummy.SetPixels(originalSprite.texture.GetPixels(0, 0, originalWidth, originalHeight));
		originalTextureDummy.Apply();
		((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).sprite = Sprite.Create(originalTextureDummy, originalSprite.rect, new Vector2(0.5f, 0.5f), 100f);
		// maskedTexture is this copy, and Eating edits its pixels in place.
		maskedTexture = ((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).sprite.texture;
	}
	
	public virtual void Update()
	{
		if (AppController.isEating)
		{
			if (Input.touchCount == 1)
			{
				Vector2 touchPos = new Vector2(Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position).x, Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position).y);
				if (Input.GetTouch(0).phase == TouchPhase.Began && !detected)
				{
					// OverlapPointAll finds this collider even when another lies on top, so the
					// sprite still erases under overlapping objects.
					Collider2D[] all = Physics2D.OverlapPointAll(touchPos);
					for (int i = 0; i < all.Length; i++)
					{
						if (all[i] == this.collider2D)
						{
							Eating(new Vector2(Input.mousePosition.x, Input.mousePosition.y));
							detected = true;
						}
					}
					// The tap sound plays only when this collider is the one OverlapPoint returns,
					// so stacked sprites do not all play it.
					if (this.collider2D == Physics2D.OverlapPoint(touchPos))
					{
						if (AppController.SoundChk)
						{
							SoundPoolInit.activity.Call<int>("playSound", 1, false);
						}
					}
				}
				if (Input.GetTouch(0).phase == TouchPhase.Ended || Input.GetTouch(0).phase == TouchPhase.Canceled)
				{
					if (detected)
					{
						detected = false;
					}
				}
			}
			else
			{
				detected = false;
			}
			// Mouse path for non-Android runs. The break stops at the first match of this
			// collider.
			if (Input.GetMouseButtonDown(0) && Application.platform != RuntimePlatform.Android)
			{
				Vector2 touchPos = new Vector2(Camera.main.ScreenToWorldPoint(Input.mousePosition).x, Camera.main.ScreenToWorldPoint(Input.mousePosition).y);
				if (!detected)
				{
					Collider2D[] all = Physics2D.OverlapPointAll(touchPos);
					for (int i = 0; i < all.Length; i++)
					{
						if (all[i] == this.collider2D)
						{
							Debug.Log("I found you" + transform.name);
							Eating(new Vector2(Input.mousePosition.x, Input.mousePosition.y));
							break;
						}
					}
					detected = true;
				}
			}
			else
			{
				detected = false;
			}
		}
	}
	
	/// <summary>
	/// Stamps dummyTexture centred on the touch: each fully transparent stamp pixel clears the
	/// matching sprite pixel's alpha. If getMWidth and getMHeight returned their input unchanged,
	/// a 32-pixel stamp at offset (100, 50) would cover x 84 to 115 and y 34 to 65.
	/// </summary>
	public virtual void Eating(Vector2 touchPos)
	{
		Vector2 imagePosition = Camera.main.WorldToScreenPoint(transform.position);
		// Screen position of the sprite's lower-left corner: its centre's screen point minus half
		// the scaled texture size.
		Vector2 maskedObjectPosition = new Vector2(imagePosition.x - AppController.getMWidth(maskedTexture.width) / 2, imagePosition.y - AppController.getMHeight(maskedTexture.height) / 2);
		Vector2 offsetPosition = new Vector2(touchPos.x - maskedObjectPosition.x, touchPos.y - maskedObjectPosition.y);
		for (int i = 0; i < dummyTexture.width; i++)
		{
			for (int j = 0; j < dummyTexture.height; j++)
			{
				// Halving is integer, so a 33-pixel stamp uses 16 and columns i from 0 to 32 land
				// from the offset minus 16 to the offset plus 16.
				Vector2 pixel = new Vector2(AppController.getMWidth(offsetPosition.x) - dummyTexture.width / 2 + i, AppController.getMHeight(offsetPosition.y) - dummyTexture.height / 2 + j);
				// Pixels on row or column 0, and at or beyond the width or height, are skipped, so
				// a stamp near the edge is clipped.
				if (dummyTexture.GetPixel(i, j).a == 0 && !(pixel.x >= maskedTexture.width) && !(pixel.x <= 0) && !(pixel.y >= maskedTexture.height) && !(pixel.y <= 0))
				{
					colorPixel = maskedTexture.GetPixel(Mathf.FloorToInt(pixel.x), Mathf.FloorToInt(pixel.y));
					colorPixel.a = 0;
					maskedTexture.SetPixel(Mathf.FloorToInt(pixel.x), Mathf.FloorToInt(pixel.y), colorPixel);
				}
			}
		}
		// One Apply after the loop uploads every changed pixel together.
		maskedTexture.Apply();
	}
	
	public virtual void Main()
	{
	}
}
