/*
 * Plays the game's sound effects. Awake publishes the component as Instance and keeps its object
 * across scene loads; each public method passes its own clip to Play. source and the clips must be
 * set before the first Play call.
 */
using UnityEngine;

/// <summary>
/// The scene's sound player, kept across scenes. Each clip plays only while the sound toggle is on (key_sound 1).
/// </summary>
public class Audio : MonoBehaviour
{
    public static Audio Instance;
    public AudioSource source;
    public AudioClip arrow;
    public AudioClip hitArrowEnemy;
    public AudioClip steel;
    public AudioClip lose;
    public AudioClip enemy1Die;
    public AudioClip enemy2Die;
    public AudioClip enemy3Die;

    void Awake()
    {
        Instance = this;
        DontDestroyOnLoad(this.gameObject);
    }

    public void PlayArrow()
    {
        Play(arrow);
    }

    public void PlayHitArrowEnemy()
    {
        Play(hitArrowEnemy);
    }

    public void PlaySteel()
    {
        Play(steel);
    }

    public void PlayLose()
    {
        Play(lose);
    }

    public void PlayEnemy1Die()
    {
        Play(enemy1Die);
    }

    public void PlayEnemy2Die()
    {
        Play(enemy2Die);
    }

    public void PlayEnemy3Die()
    {
        Play(enemy3Die);
    }

    void Play(AudioClip clip)
    {
        // Any key_sound value other than 1 silences every clip.
        if (VariableSave.key_sound == 1)
        {
            source.PlayOneShot(clip);
        }
    }
}
