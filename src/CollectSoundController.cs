/*
 * Plays one-shot clips found by name through the sibling AudioSource fetched in Awake, and exposes
 * the last awoken instance statically.
 */
using System.Collections.Generic;
using UnityEngine;

public class CollectSoundController : MonoBehaviour
{
	public static CollectSoundController instance;

	public List<AudioClip> clips;
	AudioSource source;

	void Awake()
	{
		instance = this;
		source = GetComponent<AudioSource>();
	}

	public void PlayEffect(string clipName)
	{
		source.PlayOneShot(clips.Find(x => x.name == clipName));
	}
}
