/*
 * ScriptableObject asset holding a serialized list of sound entries, each pairing a path name with
 * an audio mixer name.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public sealed class SoundSettings : ScriptableObject {
  // ① InspectorのプロパティにSounds(SoundInfoのリスト)を追加
  [SerializeField]  
  public List<SoundInfo> Sounds;

  // シリアライズ可能にしたいので[Serializable]属性を付加
  [Serializable] 
  public sealed class SoundInfo {
    public string pathName;
    public string audioMixerName;
  }
}
