/*
 * Plain data classes describe a sound to play, and music defaults to full volume and looping.
 * SoundCache maps string ids to loaded clips and reports when its count reaches the maximum, but
 * it never evicts anything itself.
 */
using System.Collections.Generic;


using UnityEngine;

#region info

public class AudioInfo
{
	public long Id;

	public string Uri;

	public float Volume;

	public bool Loop;

	public bool Streaming;
}

public class MusicInfo : AudioInfo
{
	public MusicInfo()
	{
		Volume = 1;
		Loop = true;
	}
}

#endregion

#region cache

/// <summary>
/// サウンドキャッシュ
/// </summary>
public class SoundCache
{
	private readonly int _max;

	private readonly Dictionary<string, AudioClip> _cache = new Dictionary<string, AudioClip>();

	public SoundCache(int max)
	{
		_max = max;
	}

	public Dictionary<string, AudioClip> Cache
	{
		get { return _cache; }
	}

	/// <summary>
	/// An existing id is overwritten, so the count does not grow.
	/// </summary>
	public void Put(string id, AudioClip loadInfo)
	{
		_cache[id] = loadInfo;
	}

	public AudioClip Get(string id)
	{
		// Returns null on a miss rather than throwing.
		return _cache.ContainsKey(id) ? _cache[id] : null;
	}

	public bool IsFull()
	{
		return _cache.Count >= _max;
	}
}
#endregion
