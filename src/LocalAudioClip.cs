using System;
using UnityEngine;

/// <summary>
/// キーを付けたワンショットのサウンド
/// </summary>
[Serializable]
public class LocalAudioClip
{
	/// <summary>
	/// キー
	/// </summary>
	public string Key;

	/// <summary>
	/// サウンド
	/// </summary>
	public AudioClip AudioClip;
}
