/*
 * Draws AppController.Score as a text label each frame, with its position and font size scaled
 * through AppController.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class myGuiDialogueScreen : MonoBehaviour
{
	public GUIStyle bubbleStyle;

	public int fontSize;

	private string _bubbleTxt;

	public Vector2 rectPosition;

	private float Timer;

	private float Minutes;

	private float Seconds;

	private int Score;

	public void Awake()
	{
		bubbleStyle.fontSize = Mathf.FloorToInt(AppController.getMWidth(fontSize));
	}

	public void Start()
	{
	}

	public void Update()
	{
		// Rebuilt every frame, so the label follows any change to the score.
		_bubbleTxt = (string)RuntimeServices.op_Addition(string.Empty, AppController.Score);
	}

	public void OnGUI()
	{
		// Recomputed on each GUI pass, so the text keeps tracking the scaled width.
		bubbleStyle.fontSize = Mathf.FloorToInt(AppController.getMWidth(fontSize));
		GUI.Label(new Rect(AppController.getMWidth(rectPosition.x), AppController.getMHeight(rectPosition.y), AppController.getMWidth(100f), AppController.getMWidth(100f)), _bubbleTxt, bubbleStyle);
	}

	public void Main()
	{
	}
}
