// Stand-in for the Audio Toolkit's AudioController: records what plays and the category volumes, no sound.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class AudioObject
{
	public string audioID;
	public float pitch = 1;
	public bool paused;
}

public class AudioCategory
{
	public float Volume = 1;
}

public class AudioController : MonoBehaviour
{
	static readonly Dictionary<string, AudioObject> s_playing = new Dictionary<string, AudioObject>();
	static readonly Dictionary<string, AudioCategory> s_categories = new Dictionary<string, AudioCategory>();
	static AudioObject s_music;

	public static AudioObject Play(string audioID, Transform parentObj = null)
	{
		// Because entries are keyed by audioID, a second Play of one ID replaces the first here,
		// so at most one object per ID is found; Audio Toolkit can play several instances of one
		// ID at once.
		return s_playing[audioID] = new AudioObject { audioID = audioID };
	}

	public static bool Stop(string audioID)
	{
		return s_playing.Remove(audioID);
	}

	public static AudioObject[] GetPlayingAudioObjects(string audioID, bool includePausedAudio)
	{
		return s_playing.Values.Where(o => o.audioID == audioID && (includePausedAudio || !o.paused)).ToArray();
	}

	public static AudioObject PlayMusic(string audioID, Transform parentObj = null, float volume = 1, float delay = 0, float startTime = 0)
	{
		return s_music = new AudioObject { audioID = audioID };
	}

	public static AudioObject GetCurrentMusic()
	{
		return s_music;
	}

	public static bool PauseMusic(float fadeOut = 0)
	{
		if (s_music == null) return false;
		s_music.paused = true;
		return true;
	}

	public static bool UnpauseMusic(float fadeIn = 0)
	{
		if (s_music == null) return false;
		s_music.paused = false;
		return true;
	}

	public static bool StopMusic()
	{
		bool playing = s_music != null;
		s_music = null;
		return playing;
	}

	public static AudioCategory GetCategory(string name)
	{
		AudioCategory c;
		if (!s_categories.TryGetValue(name, out c)) s_categories[name] = c = new AudioCategory();
		return c;
	}

	public static void SetCategoryVolume(string name, float volume)
	{
		GetCategory(name).Volume = volume;
	}
}
