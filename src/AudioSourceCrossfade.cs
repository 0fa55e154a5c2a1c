using System.Collections;
using UnityEngine;

/// <summary>
/// Two looped sources take turns. Play fades the active one out and fades the other in with the new
/// clip.
/// </summary>
public class AudioSourceCrossfade : MonoBehaviour
{
    private IEnumerator[] fader = new IEnumerator[2];

    private AudioSource[] _player;
    private int ActivePlayer = 0;

    // How many steps of volume changes per second should happen
    // Used to determine amount of steps per fade, and time per step
    private int volumeChangesPerSecond = 15;

    // How long should a fade last
    public float fadeDuration = 1.0f;

    // Master volume of the source
    [Range(0.0f, 1.0f)]
    [SerializeField]
    private float _volume = 1.0f;
    /// <summary>
    /// Only sets the target for later fades. The volume of the source already playing does not
    /// change.
    /// </summary>
    public float volume
    {
        set
        {
            _volume = value;
        }

        get
        {
            return _volume;
        }
    }

    // Is the audio source muted?
    public bool mute
    {
        set
        {
            foreach (AudioSource source in _player)
            {
                source.mute = value;
            }
        }
        get
        {
            // Reads the active source, while the setter writes to both sources.
            return _player[ActivePlayer].mute;
        }
    }


    private void Awake()
    {
        // Add two audio source components
        _player = new[]
        {
            gameObject.AddComponent<AudioSource>(),
            gameObject.AddComponent<AudioSource>()
        };

        // Set default properties
        foreach (AudioSource source in _player)
        {
            source.loop = true;
            source.playOnAwake = false;
            source.volume = 0.0f;
        }
    }

    public void Play(AudioClip clip)
    {
        // Check if clip is already playing
        if (clip == _player[ActivePlayer].clip)
        {
            return;
        }

        // Stop all running fades
        foreach (IEnumerator fader in fader)
        {
            if (fader != null)
            {
                StopCoroutine(fader);
            }
        }

        // If something is playing, fade it out
        if (_player[ActivePlayer].volume > 0.0f)
        {
            // The callback clears the slot, so the next Play does not try to stop a fade that has
            // finished.
            fader[0] = FadeAudioSource(_player[ActivePlayer], fadeDuration, 0.0f, () => fader[0] = null);
            StartCoroutine(fader[0]);
        }

        // Define new active player
        var newPlayer = (ActivePlayer + 1) % _player.Length;

        // Start playing new audio source
        _player[newPlayer].clip = clip;
        // The source that was fading out is restarted from the beginning of the new clip.
        _player[newPlayer].Play();


        // Fade to set volume
        fader[1] = FadeAudioSource(_player[newPlayer], fadeDuration, volume, () => fader[1] = null);
        StartCoroutine(fader[1]);

        // Set new active player
        ActivePlayer = newPlayer;
    }

    private IEnumerator FadeAudioSource(AudioSource player, float duration, float targetVolume, System.Action finishedCallback)
    {
        // Calculate the steps
        var Steps = (int)(volumeChangesPerSecond * duration);
        var StepTime = (duration / Steps);
        var StepSize = (targetVolume - player.volume) / Steps;

        // Fade now
        for (int i = 1; i < Steps; i++)
        {
            player.volume += StepSize;
            yield return new WaitForSeconds(StepTime);
        }

        // Make sure the targetVolume is set
        player.volume = targetVolume;

        // Trigger callback
        if (finishedCallback != null)
        {
            finishedCallback();
        }
    }
}
