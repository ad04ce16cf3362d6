using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 音效管理类
/// Plays sound effects from Resources/Sounds while sound is switched on.
/// </summary>
public class SoundManager : BaseManage<SoundManager>
{
    //音效开关的状态
    private const string PP_SOUND_STATE = "ppSoundState";

    private AudioSource _audioSource;
    private AudioSource audioSource
    {
        get
        {
            if (_audioSource == null)
            {
                _audioSource = gameObject.AddComponent<AudioSource>();
            }
            return _audioSource;
        }
    }

    private Dictionary<int, AudioClip> _clipDic;
    private Dictionary<int, AudioClip> clipDic
    {
        get
        {
            if (_clipDic == null)
            {
                _clipDic = new Dictionary<int, AudioClip>();
            }
            return _clipDic;
        }
    }

    /// <summary>
    /// 1 plays sounds and 0 mutes them; saved in PlayerPrefs, 1 when nothing was saved.
    /// </summary>
    public int SavePlayState
    {
        get
        {
            return PlayerPrefs.GetInt(PP_SOUND_STATE, 1);
        }
        set
        {
            PlayerPrefs.SetInt(PP_SOUND_STATE, value);
        }
    }

    /// <summary>
    /// Plays Sounds/&lt;id&gt; once; each clip is loaded on its first play and then cached.
    /// </summary>
    public void playEffectById(int id)
    {
        if (SavePlayState != 1)
        {
            return;
        }
        AudioClip clip;
        if (!clipDic.TryGetValue(id, out clip))
        {
            clip = SingleClass<ResourcesManage>.Manage.loadAsset<AudioClip>("Sounds/", id.ToString());
            clipDic.Add(id, clip);
        }
        audioSource.PlayOneShot(clip);
    }
}
