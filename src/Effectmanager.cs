using UnityEngine;

/// <summary>
/// Scene-wide audio hub. Callers reach it only through the static instance, so exactly one should
/// be awake in a scene.
/// </summary>
public class Effectmanager : MonoBehaviour
{
    [Header("Sounds")]
    public AudioSource efxSource;                    //Drag a reference to the audio source which will play the sound effects.
    public AudioSource weaponSource1;                   //Drag a reference to the audio source which will play the first weapon's sounds.
    public AudioSource weaponSource2;                   //Drag a reference to the audio source which will play the second weapon's sounds.
    public AudioSource musicSource;                   //Drag a reference to the audio source which will play the music.
    public float lowPitchRange = .92f;              //The lowest a sound effect will be randomly pitched.
    public float highPitchRange = 1.08f;            //The highest a sound effect will be randomly pitched.

    public static Effectmanager instance;

    public virtual void Awake()
    {
        // Whichever Effectmanager runs Awake last is the one every static caller reaches.
        instance = this;
    }
    /// <summary>
    /// A clip equal to the current one leaves the music running, so reopening a menu with the same
    /// theme does not restart it.
    /// </summary>
    public void ChangeMusic(AudioClip music)
    {
        if (music != musicSource.clip)
        {
            musicSource.Stop();
            musicSource.clip = music;
            musicSource.Play();
        }
    }

    /// <summary>
    /// PlayOneShot keeps efxSource.clip and plays with the source's current pitch, so a pitch left
    /// by RandomizeSfx or LoopSound still applies here.
    /// </summary>
    public void PlaySingle(AudioClip clip)
    {
        //Play the clip.
        efxSource.PlayOneShot(clip);
    }

    /// <summary>
    /// clips must hold at least one clip. The int Range excludes its upper bound (0 to Length-1),
    /// and an empty array gives index 0, which throws.
    /// </summary>
    public void RandomizeSfx(params AudioClip[] clips)
    {
        //Generate a random number between 0 and the length of our array of clips passed in.
        int randomIndex = Random.Range(0, clips.Length);

        //Choose a random pitch to play back our clip at between our high and low pitch ranges.
        float randomPitch = Random.Range(lowPitchRange, highPitchRange);

        //Set the pitch of the audio source to the randomly chosen pitch.
        efxSource.pitch = randomPitch;

        //Set the clip to the clip at our randomly chosen index.
        efxSource.clip = clips[randomIndex];

        //Play the clip.
        efxSource.Play();
    }

    /// <summary>
    /// Uses its own source, so the first weapon's sounds never cut off efxSource or the second
    /// weapon.
    /// </summary>
    public void Weapon1RandomizeSfx(params AudioClip[] clips)
    {
        //Generate a random number between 0 and the length of our array of clips passed in.
        int randomIndex = Random.Range(0, clips.Length);

        //Choose a random pitch to play back our clip at between our high and low pitch ranges.
        float randomPitch = Random.Range(lowPitchRange, highPitchRange);

        //Set the pitch of the audio source to the randomly chosen pitch.
        weaponSource1.pitch = randomPitch;

        //Set the clip to the clip at our randomly chosen index.
        weaponSource1.clip = clips[randomIndex];

        //Play the clip.
        weaponSource1.Play();
    }

    /// <summary>
    /// Same rules as Weapon1RandomizeSfx, on the second weapon's own source.
    /// </summary>
    public void Weapon2RandomizeSfx(params AudioClip[] clips)
    {
        //Generate a random number between 0 and the length of our array of clips passed in.
        int randomIndex = Random.Range(0, clips.Length);

        //Choose a random pitch to play back our clip at between our high and low pitch ranges.
        float randomPitch = Random.Range(lowPitchRange, highPitchRange);

        //Set the pitch of the audio source to the randomly chosen pitch.
        weaponSource2.pitch = randomPitch;

        //Set the clip to the clip at our randomly chosen index.
        weaponSource2.clip = clips[randomIndex];

        //Play the clip.
        weaponSource2.Play();
    }

    /// <summary>
    /// loopSpeed is the pitch, so 2 plays twice as fast and an octave up. The loop holds efxSource
    /// until EndLoopSound.
    /// </summary>
    public void LoopSound(AudioClip clip, float loopSpeed)
    {
        efxSource.pitch = loopSpeed;
        efxSource.clip = clip;
        efxSource.loop = true;
        efxSource.Play();
    }

    public void EndLoopSound()
    {
        // Acts only while a loop is set, so calling it with nothing looping keeps a randomized
        // pitch untouched.
        if (efxSource.loop)
        {
            // Resets to 1, not to a random pitch in the range.
            efxSource.pitch = 1;
            efxSource.Stop();
            efxSource.loop = false;
        }
    }
}
