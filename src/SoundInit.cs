/*
 * Starts looping background music on a persistent object once per session, using the static
 * AudioBegin flag to skip later copies.
 */
using System;
using UnityEngine;

using Object = UnityEngine.Object;

[Serializable]
public class SoundInit : MonoBehaviour
{
	public static bool AudioBegin;
	 
	public AudioClip SoundClip;
	 
	private AudioSource SoundSource;
	 
	//Sound script to create Audiosource on game object and play background music
	public virtual void Awake()
	{
		// Only the first instance plays, and DontDestroyOnLoad keeps it through scene loads.
		// Audio.Awake clears the flag when it destroys a GamePlayM object.
		if (!AudioBegin)
		{
			Object.DontDestroyOnLoad(gameObject);
			SoundSource = (AudioSource)gameObject.AddComponent(typeof(AudioSource));
			SoundSource.loop = true;
			SoundSource.clip = SoundClip;
			SoundSource.volume = 0.4f;
			SoundSource.Play();
			AudioBegin = true;
		}
	}
	
	public virtual void Start()
	{
	}
	
	public virtual void Update()
	{
	}
	
	public virtual void Main()
	{
	}
	
	static SoundInit()
	{
		AudioBegin = false;
	}
}
