using System.Collections;
using DG.DeAudio;
using DG.Tweening;
using UnityEngine;

/// Plays the music (faded in) and the sounds, on two audio sources of its object.
public class AudioManager : MonoBehaviour
{
    private const float MusicFadeDuration = 1f;

    public static AudioManager Instance { get; private set; }

    private AudioSource _musicSource;
    private AudioSource _soundSource;

    private void Awake()
    {
        Instance = this;
        _musicSource = gameObject.AddComponent<AudioSource>();
        _soundSource = gameObject.AddComponent<AudioSource>();
    }

    /// Starts the music silent and raises its volume to the music's own.
    public void FadeMusic()
    {
        DeAudioClipData music = ScriptableObjectsManager.Audio != null ? ScriptableObjectsManager.Audio.Music : null;
        _musicSource.clip = music?.clip;
        _musicSource.loop = true;
        _musicSource.volume = 0f;
        _musicSource.Play();
        DOTween.To(() => _musicSource.volume, volume => _musicSource.volume = volume, music != null ? music.volume : 1f, MusicFadeDuration)
            .SetLink(gameObject);
    }

    /// Plays the clip Resources/Sounds/soundName once, after the delay.
    public void PlaySound(string soundName, float volume, float delay)
    {
        StartCoroutine(DoPlaySound(Resources.Load<AudioClip>("Sounds/" + soundName), volume, delay));
    }

    private IEnumerator DoPlaySound(AudioClip clip, float volume, float delay)
    {
        if (delay > 0f)
            yield return new WaitForSeconds(delay);
        _soundSource.PlayOneShot(clip, volume);
    }
}
