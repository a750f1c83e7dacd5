/*
 * Plays game sounds through a fixed set of AudioSources set in the Inspector, with clips taken
 * from an AudioData asset. Each sound-effect method first checks FXOn, then takes the first effect
 * source that is not playing, sets its clip and plays it. If every effect source is busy, that
 * sound is skipped. Named clips (skills, music, misc) are looked up by matching their name field,
 * and one misc clip is set to loop for a while by a coroutine.
 */
using UnityEngine;
using System.Collections;

public class AudioManager : MonoBehaviour {

	private static AudioManager _instance;

	public AudioData audioData;

	public AudioSource[] EffectSources;

	public AudioSource AmbianceSources;

	public AudioSource BGMSources;

	public bool BGMOn = true;

	public bool FXOn = true;

	/// <summary>
	/// Creating a new GameObject and adding this component runs Awake at once, which assigns
	/// _instance, so the getter can return it straight away.
	/// </summary>
	public static AudioManager instance{

		get{

			if(_instance == null){
				GameObject managerObject = new GameObject("AudioManager");
				managerObject.AddComponent<AudioManager>();
			}

			return _instance;
		}
	}

	void Awake()
	{
		_instance = this;
	}

	public void SlashSound()
	{
		if (!FXOn)
			return;

		int clipIndex = Random.Range (0, audioData.slashing.Length);

		AudioSource source = FreeEffectSource ();
		if (source != null) {
			source.clip = audioData.slashing [clipIndex];
			source.Play ();
		}
	}

	public void mercHit()
	{
		if (!FXOn)
			return;

		int clipIndex = Random.Range (0, audioData.mercHit.Length);

		AudioSource source = FreeEffectSource ();
		if (source != null) {
			source.clip = audioData.mercHit [clipIndex];
			source.Play ();
		}
	}

	//The last clip is reserved for critical hits
	public void MonsterGetHit(bool isCrit)
	{
		if (!FXOn)
			return;

		// The int Random.Range excludes its upper bound, so normal hits never pick the last clip.
		// For example, with 5 clips a normal hit picks index 0 to 3 and a crit plays index 4.
		int clipIndex = Random.Range (0, audioData.monsterGetHit.Length - 1);

		AudioSource source = FreeEffectSource ();
		if (source != null) {
			if (isCrit)
				source.clip = audioData.monsterGetHit [audioData.monsterGetHit.Length - 1];
			else
				source.clip = audioData.monsterGetHit [clipIndex];
			source.Play ();
		}
	}

	public void SkillSound(string clipname)
	{
		if (!FXOn)
			return;

		for (int i = 0; i < audioData.skillsounds.Length; i++) {
			if (clipname == audioData.skillsounds [i].name) {
				AudioSource source = FreeEffectSource ();
				if (source != null) {
					source.clip = audioData.skillsounds [i].sound;
					source.Play ();
					return;
				}
			}
		}

		Debug.LogError ("Sound " + clipname + "not found.");
	}

	public void PlayBMG(string clipname)
	{
		if (!BGMOn)
			return;

		BGMSources.loop = true;

		for (int i = 0; i < audioData.bgm.Length; i++) {
			if (clipname == audioData.bgm [i].name) {
				BGMSources.clip = audioData.bgm [i].sound;
				BGMSources.volume = 0.1f;
				BGMSources.Play ();
				return;
			}
		}

		Debug.LogError ("Sound " + clipname + "not found.");
	}

	public void PlayMiscSound(string clipName)
	{
		if (!FXOn)
			return;

		// Clips are matched by their name field, and the first match that gets a free source is
		// played.
		for (int i = 0; i < audioData.miscSounds.Length; i++) {
			if (clipName == audioData.miscSounds [i].name) {
				AudioSource source = FreeEffectSource ();
				if (source != null) {
					source.clip = audioData.miscSounds [i].sound;
					source.Play ();
					StartCoroutine (loopAudio (i, source));
					return;
				}
			}
		}
	}

	/// <summary>
	/// One switch controls everything: music follows the effects flag, and the AudioListener on
	/// this same object is turned on or off with it, so that component must be present.
	/// </summary>
	public void ToggleAudio()
	{
		FXOn = !FXOn;
		GetComponent<AudioListener> ().enabled = FXOn;
		BGMOn = FXOn;
	}

	/// <summary>
	/// Searches in array order and returns the first idle source, or null if all are playing, so
	/// callers must check for null.
	/// </summary>
	private AudioSource FreeEffectSource()
	{
		foreach (AudioSource source in EffectSources) {
			if (!source.isPlaying)
				return source;
		}

		return null;
	}

	/// <summary>
	/// Only the clip named gateJ is looped: looping stays on for 19 seconds and is then cleared, so
	/// the pass already playing finishes and the clip stops.
	/// </summary>
	IEnumerator loopAudio(int clipIndex, AudioSource source)
	{
		if (audioData.miscSounds [clipIndex].name != "gateJ")
			yield break;

		source.loop = true;
		yield return new WaitForSeconds (19f);
		source.loop = false;
	}
}
