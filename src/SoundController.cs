using UnityEngine;

public enum EMusicClip
{
	MainMenu = 0,
}

/// <summary>
/// Music clips by index (chapter + 10 for the comics) on one source, effect clips by index on the
/// other.
/// </summary>
public class SoundController : MonoBehaviour
{
	public AudioSource music;
	public AudioSource effects;
	public AudioClip[] musicClips;
	public AudioClip[] effectClips;

	public void StartPlaying()
	{
		SwitchMusicClip(EMusicClip.MainMenu);
	}

	public void SwitchMusicClip(EMusicClip clip)
	{
		SwitchMusicClip((int)clip);
	}

	/// <summary>
	/// Changes and loops the music, unless that clip already plays.
	/// </summary>
	public void SwitchMusicClip(int index)
	{
		if (music.clip == musicClips[index] && music.isPlaying)
			return;
		music.clip = musicClips[index];
		music.loop = true;
		music.Play();
	}

	public void PlayEffect(int index, bool loop)
	{
		effects.clip = effectClips[index];
		effects.loop = loop;
		effects.Play();
	}
}
