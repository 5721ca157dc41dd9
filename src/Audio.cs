/*
 * Destroys any existing object named GamePlayM on waking and clears SoundInit.AudioBegin, so a
 * later SoundInit can start the music again.
 */
using System;
using UnityEngine;

using Object = UnityEngine.Object;

[Serializable]
public class Audio : MonoBehaviour
{
	public virtual void Awake()
	{
		GameObject gm = GameObject.Find("GamePlayM");
		if ((bool)gm)
		{
			SoundInit.AudioBegin = false;
			Object.Destroy(gm);
		}
	}
	
	public virtual void Main()
	{
	}
}
