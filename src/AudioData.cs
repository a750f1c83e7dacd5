/*
 * Holds audio clip arrays as a ScriptableObject asset, where each AudioSet pairs one clip with a
 * name string.
 */
using System;
using UnityEngine;

[Serializable]
public class AudioData:ScriptableObject {

    public AudioSet[] skillsounds;
    public AudioClip[] slashing;
    public AudioClip[] monsterGetHit;
    public AudioClip[] mercHit;
    public AudioSet[] bgm;
    public AudioSet[] miscSounds;

}

[Serializable]
public class AudioSet
{
    public AudioClip sound;
    public string name;
}
