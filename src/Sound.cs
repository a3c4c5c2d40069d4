/*
 * Inspector-editable settings for one clip, plus a hidden runtime AudioSource.
 */
using UnityEngine;
using UnityEngine.Audio;

[System.Serializable]
public class Sound
{

	public AudioClip clip;
	public string name;

	[Range(0f, 1f)]
	public float volume;

    [Range(1f, 3f)]
    public float pitch;

	[HideInInspector]
	public AudioSource source;
}
