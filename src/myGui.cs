/*
 * Shows elapsed play time as an MM:SS label and ends the round, either as a loss after 300 seconds
 * or as a win once AppController.LevelComplete reaches a threshold for scene 4, 5 or 6. Awake
 * fixes the label's style and screen anchor once. Update advances the timer and formats the text
 * that OnGUI draws. When a round ends, Update freezes time, writes the score, result and level
 * name into AppController's static fields, and shows NextBtn.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class myGui : MonoBehaviour
{
	public GUIStyle bubbleStyle;

	public int fontSize;

	public Color fontColor;

	private string _bubbleTxt;

	private Vector3 rectPosition;

	private float Timer;

	private float Minutes;

	private float Seconds;

	private int Score;

	private bool chartBoostTime;

	public GameObject chartBoostHelper;

	public GameObject NextBtn;

	public void Awake()
	{
		// Computed only once, so the label stays put even if this object or the camera moves
		// later.
		rectPosition = Camera.main.WorldToScreenPoint(gameObject.transform.position);
		bubbleStyle.fontSize = Mathf.FloorToInt(AppController.getMWidth(fontSize));
		bubbleStyle.normal.textColor = fontColor;
		bubbleStyle.contentOffset = new Vector2(-AppController.getMWidth(89f), -AppController.getMHeight(10f));
	}

	public void Start()
	{
	}

	public void Update()
	{
		// The timer stops at 300, and the text keeps its last value.
		if (!(Timer >= 300f))
		{
			Timer += Time.deltaTime;
			Minutes = Mathf.Floor(Timer / 60f);
			// For example, a Timer of 75.4 gives Minutes 1 and Seconds 15, shown as "01:15".
			Seconds = Mathf.FloorToInt(Timer % 60f);
			_bubbleTxt = Minutes.ToString();
			if (_bubbleTxt.Length == 1)
			{
				_bubbleTxt = (string)RuntimeServices.op_Addition("0", _bubbleTxt);
			}
			string text = Seconds.ToString();
			if (text.Length == 1)
			{
				text = (string)RuntimeServices.op_Addition("0", text);
			}
			_bubbleTxt = (string)RuntimeServices.op_Addition(RuntimeServices.op_Addition(_bubbleTxt, ":"), text);
		}
		// The chartBoostTime flag limits this message to the first frame past 90 seconds.
		if (Timer > 90f && !chartBoostTime)
		{
			chartBoostHelper.SendMessage("ShowChartBoostTime");
			chartBoostTime = true;
		}
		// Timer no longer changes after reaching 300, so this block also runs on every later
		// frame. Minutes is then 5, giving a score of 1000 / 5 = 200.
		if (Timer >= 300f)
		{
			chartBoostHelper.SendMessage("CacheChartBoostLoopEnd");
			Time.timeScale = 0f;
			AppController.isPaused = true;
			Score = (int)(1000f / Minutes);
			AppController.Score = Score;
			AppController.WinOrLoose = "Loose";
			NextBtn.SetActive(true);
			if (Application.loadedLevel == 4)
			{
				AppController.LevelName = "Spa";
			}
			if (Application.loadedLevel == 5)
			{
				AppController.LevelName = "Room";
			}
			if (Application.loadedLevel == 6)
			{
				AppController.LevelName = "Beach";
			}
		}
		// Scenes 4, 5 and 6 need LevelComplete values of 56, 50 and 55. Minutes is floored, so the
		// else branch covers rounds under two minutes, scores them 1000 and avoids dividing by a
		// Minutes of 0. At 2 minutes the score is 500.
		if (Application.loadedLevel == 4 && AppController.LevelComplete >= 56)
		{
			chartBoostHelper.SendMessage("CacheChartBoostLoopEnd");
			Time.timeScale = 0f;
			AppController.WinOrLoose = "Win";
			if (Minutes > 1f)
			{
				Score = (int)(1000f / Minutes);
			}
			else if (Minutes <= 1f)
			{
				Score = 1000;
			}
			AppController.Score = Score;
			NextBtn.SetActive(true);
			AppController.LevelName = "Spa";
			AppController.isPaused = true;
		}
		if (Application.loadedLevel == 5 && AppController.LevelComplete >= 50)
		{
			chartBoostHelper.SendMessage("CacheChartBoostLoopEnd");
			Time.timeScale = 0f;
			AppController.WinOrLoose = "Win";
			if (Minutes > 1f)
			{
				Score = (int)(1000f / Minutes);
			}
			else if (Minutes <= 1f)
			{
				Score = 1000;
			}
			AppController.Score = Score;
			NextBtn.SetActive(true);
			AppController.LevelName = "Room";
			AppController.isPaused = true;
		}
		if (Application.loadedLevel == 6 && AppController.LevelComplete >= 55)
		{
			chartBoostHelper.SendMessage("CacheChartBoostLoopEnd");
			Time.timeScale = 0f;
			AppController.WinOrLoose = "Win";
			if (Minutes > 1f)
			{
				Score = (int)(1000f / Minutes);
			}
			else if (Minutes <= 1f)
			{
				Score = 1000;
			}
			AppController.Score = Score;
			NextBtn.SetActive(true);
			AppController.LevelName = "Beach";
			AppController.isPaused = true;
		}
	}

	public void OnGUI()
	{
		// WorldToScreenPoint measures y from the bottom of the screen, while GUI measures from the
		// top, so y is flipped.
		GUI.Label(new Rect(AppController.getMWidth(110f), Screen.height - rectPosition.y, AppController.getMWidth(100f), AppController.getMWidth(100f)), _bubbleTxt, bubbleStyle);
	}

	public void Main()
	{
	}
}
