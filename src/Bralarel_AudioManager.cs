using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Serializable lets the Inspector show and edit the file arrays below.
/// </summary>
[System.Serializable]
/// <summary>
///  Defines the structures for the audio files in the editor for the Audio Manager to put into the settings.
/// </summary>
public class Bralarel_AudioFile
{
    public string ClipName;
    public AudioClip AudioFile;
}



/// <summary>
/// Single persistent instance. The first one builds the child AudioSources; all playback goes
/// through the static fields.
/// </summary>
public class Bralarel_AudioManager : MonoBehaviour
{


    private static Bralarel_AudioManager instance;

    public Bralarel_AudioFile[] SoundFilesToAdd;
    public Bralarel_AudioFile[] MusicFilesToAdd;
    /// <summary>
    /// These are static, so they outlive any one instance. Sounds and music share one dictionary,
    /// so a ClipName must be unique across both lists.
    /// </summary>
    static List<AudioSource> listOfAudioFilesBeingKept = new List<AudioSource>();
    static Dictionary<string, AudioClip> audioClips = new Dictionary<string, AudioClip>();

    [Range(0.0f, 2.0f)]
    public float MusicMasterVolume = 1;
    static float soundvolume = 1;
    static float musicVolume = 1;
    private static string mainMusicTrack;
    static AudioSource soundPlayer;
    static AudioSource voxPlayer;
    static AudioSource whooshPlayer;
    static AudioSource chimePlayer;
    static AudioSource musicPlayer;
    static AudioSource subMusicPlayer;


    static float voxPitchValue;



    void Start()
    {

        // Later copies, for example from a scene reload, destroy themselves and keep the first
        // instance's players.
        if (instance == null)
        {
            instance = this;
            soundPlayer = gameObject.AddComponent<AudioSource>();
            GameObject voxHold = new GameObject("VoxPlayer");
            voxHold.transform.parent = transform;
            voxPlayer = voxHold.AddComponent<AudioSource>();
            voxPlayer.playOnAwake = false;
            voxPlayer.pitch = 1.22f;
            voxPlayer.volume = .5f;

            GameObject whooshHold = new GameObject("WhooshPlayer");
            whooshHold.transform.parent = transform;
            whooshPlayer = whooshHold.AddComponent<AudioSource>();
            whooshPlayer.playOnAwake = false;
            whooshPlayer.pitch = 1.22f;
            whooshPlayer.volume = .5f;

            GameObject ChimeHold = new GameObject("ChimePlayer");
            ChimeHold.transform.parent = transform;
            chimePlayer = ChimeHold.AddComponent<AudioSource>();
            chimePlayer.playOnAwake = false;
            chimePlayer.pitch = 1f;
            chimePlayer.volume = .75f;
            GameObject musicHold = new GameObject("MusicMainTrack");
            musicHold.transform.parent = transform;
            musicPlayer = musicHold.AddComponent<AudioSource>();
            musicPlayer.playOnAwake = false;
            GameObject musicSubHold = new GameObject("SubMusicTrack");
            // The sub track hangs under the main music object, so it travels and persists with it.
            musicSubHold.transform.parent = musicHold.transform;
            subMusicPlayer = musicSubHold.AddComponent<AudioSource>();
            subMusicPlayer.playOnAwake = false;


            // Keeps the manager and its child players across scene loads.
            DontDestroyOnLoad(gameObject);
        }
        else
        {

            // This drops tracking of loop sources started earlier, so StopLoopSoundClip ignores
            // them afterwards.
            listOfAudioFilesBeingKept.Clear();
            DestroyImmediate(gameObject);
            return;

        }
        AddSoundsToList();
        AddMusicToList();
        musicPlayer.volume = MusicMasterVolume;
        subMusicPlayer.volume = MusicMasterVolume;
        // Needs at least one music entry; entry 0 is the main track.
        mainMusicTrack = MusicFilesToAdd[0].ClipName;
        musicPlayer.clip = MusicFilesToAdd[0].AudioFile;
        musicPlayer.Play();
        musicPlayer.loop = true;
        subMusicPlayer.loop = true;
        // This pauses the main track that just started. If "IntroTrack" is not registered, nothing
        // plays until NormalMusicTrack or SetMusicTrack is called.
        BonusMusicTrack("IntroTrack");
    }




	public void AddSoundsToList()
    {
        for (int i = 0; i < SoundFilesToAdd.Length; i++)
        {
            // On a duplicate name the first clip wins and later ones are logged and skipped.
            // Sounds load before music, so a music clip named like a sound is dropped.
            if (!audioClips.ContainsKey(SoundFilesToAdd[i].ClipName))
            {
                audioClips.Add(SoundFilesToAdd[i].ClipName, SoundFilesToAdd[i].AudioFile);
            }
            else
            {
                Debug.Log("Trying to add an audio file that is already in the list. not adding " + SoundFilesToAdd[i].ClipName);
            }

        }
    }

    public void AddMusicToList()
    {
        for (int i = 0; i < MusicFilesToAdd.Length; i++)
        {
            // Entry 0 is remembered as the main track.
            if (i == 0)
            {
                mainMusicTrack = MusicFilesToAdd[i].ClipName;
            }
            if (!audioClips.ContainsKey(MusicFilesToAdd[i].ClipName))
            {
                audioClips.Add(MusicFilesToAdd[i].ClipName, MusicFilesToAdd[i].AudioFile);
            }
            else
            {
                Debug.Log("Trying to add an audio file that is already in the list. not adding " + MusicFilesToAdd[i].ClipName);
            }
        }
        soundPlayer.volume = 1;
    }







    /// <summary>
    /// Sets the sound volume for the following sounds/voxs played.
    /// </summary>
    /// <param name="value"></param>
    public static void SetSoundVolume(float value)
    {
        // Whoosh runs at half the sound volume. A GameObject named "Monster" carrying a Monster
        // component must exist, or Find returns null and this call throws.
        soundvolume = value;
        soundPlayer.volume = soundvolume;
        voxPlayer.volume = soundvolume;
        chimePlayer.volume = soundvolume;
        whooshPlayer.volume = soundvolume / 2;
        GameObject.Find("Monster").GetComponent<Monster>().VolumeChange(soundvolume);
    }

    /// <summary>
    /// Sets the music volume for the following voxs played.
    /// </summary>
    /// <param name="value"></param>
    public static void SetMusicVolume(float value)
    {
        // This is on/off, not a level: any non-zero value gives MusicMasterVolume. For example,
        // 0.3 gives 1 with the default master.
        musicVolume = (value == 0) ? 0 : instance.MusicMasterVolume;
        musicPlayer.volume = musicVolume;
        subMusicPlayer.volume = musicVolume;
    }

    /// <summary>
    /// play a sound in nbormal individual setup
    /// </summary>
    /// <param name="audioName"></param>
    public static void PlaySoundClip(string audioName)
    {

            if (audioClips.ContainsKey(audioName))
            {
                AudioClip clipToPlay = audioClips[audioName];

                soundPlayer.PlayOneShot(clipToPlay);


            }
            else
            {
                Debug.Log("Audio file not found. file : " + audioName);
            }
        


    }

    /// <summary>
    /// Vox pitch offset so each can be unique.
    /// </summary>
    /// <param name="v"></param>
    public static void VoxPitch(float v)
    {
        voxPitchValue = v;
    }

    /// <summary>
    /// Play a vox clip on the vox player
    /// </summary>
    /// <param name="audioName"></param>
    public static void PlayVoxClip(string audioName)
    {

        
            if (audioClips.ContainsKey(audioName))
            {
                // Only one vox plays at a time; a new one cuts the previous one off.
                voxPlayer.Stop();
                AudioClip clipToPlay = audioClips[audioName];
                voxPlayer.clip = clipToPlay;
                voxPlayer.Play();
                // Pitch is the VoxPitch value plus up to 0.05 of jitter, so 1.2 gives 1.2–1.25.
                voxPlayer.pitch = voxPitchValue + Random.Range(0, .05f);

            }
            else
            {
                Debug.Log("Audio file not found. file : " + audioName);
            }
        


    }

    /// <summary>
    /// pley a whoosh on whoosh player --> theese are supposed to be sourced from the vox library
    /// </summary>
    /// <param name="audioName"></param>
    public static void PlayWhoosh(string audioName)
    {

        
        if (audioClips.ContainsKey(audioName))
            {
                AudioClip clipToPlay = audioClips[audioName];
                // Overrides the 1.22 set in Start on every whoosh.
                whooshPlayer.pitch = 2.5f;
                whooshPlayer.PlayOneShot(clipToPlay);

            }
            else
            {
                Debug.Log("Audio file not found. file : " + audioName);
            }
        


    }

    /// <summary>
    /// used to create a sound that loops and follows an object then this object is kept and sent back by this function. Stop it with another call to StopLoopSound with the AudioSource.
    /// </summary>
    /// <param name="audioName"></param>
    /// <returns></returns>
    public static AudioSource PlayLoopSoundClip(string audioName)
    {

        

            if (audioClips.ContainsKey(audioName))
            {
                // Unparented new object; the caller keeps the returned source to stop it. An
                // unknown name returns null.
                GameObject sourceHolder = new GameObject(audioName + " Loopable clip");
                AudioSource source = sourceHolder.AddComponent<AudioSource>();
                listOfAudioFilesBeingKept.Add(source);
                AudioClip clipToPlay = audioClips[audioName];
                source.clip = clipToPlay;
                source.loop = true;
                // Volume is copied once here; later SetSoundVolume calls do not reach running
                // loops.
                source.volume = soundvolume;
                source.Play();
                return source;

            }
            else
            {
                return null;
            }
        


    }

    /// <summary>
    /// Stop a sound that was created by sound function from this class.
    /// </summary>
    /// <param name="source"></param>
    public static void StopLoopSoundClip(AudioSource source)
    {

        
            // Only sources made by PlayLoopSoundClip are stopped. The holder GameObject is
            // destroyed with it.
            if (listOfAudioFilesBeingKept.Contains(source))
            {
                source.Stop();
                listOfAudioFilesBeingKept.Remove(source);
                Destroy(source.gameObject);
            }
        


    }





   /// <summary>
   /// when player hits a sweet or spicy
   /// </summary>
   /// <param name="cPitch"></param>
    public static void PlayChime(float cPitch)
    {
        

            if (audioClips.ContainsKey("Chime"))
            {
                AudioClip c = audioClips["Chime"];
                // Both chimes share chimePlayer, so a new chime cuts off the one playing.
                chimePlayer.pitch = cPitch;
                chimePlayer.clip = c;
                chimePlayer.Play();
            }
        


    }

    /// <summary>
    /// when a crave is achieved.
    /// </summary>
    /// <param name="cPitch"></param>
    public static void PlayCraveChime(float cPitch)
    {
        
            if (audioClips.ContainsKey("CraveChime"))
            {
                AudioClip c = audioClips["CraveChime"];
                chimePlayer.pitch = cPitch;
                chimePlayer.clip = c;
                chimePlayer.Play();
            }
        


    }





    /// <summary>
    /// Play a music track at the start if available.
    /// </summary>
    /// <param name="nameOfTrack"></param>
    public static void SetMusicTrack(string nameOfTrack)
    {
        
            if (audioClips.ContainsKey(nameOfTrack))
            {
                // Switching tracks also silences any bonus track.
                musicPlayer.Stop();
                AudioClip c = audioClips[nameOfTrack];
                subMusicPlayer.Stop();
                musicPlayer.clip = c;
                musicPlayer.Play();
                musicPlayer.loop = true;
            }
        

    }

    /// <summary>
    /// Play the main track for the game. Finds it from the editor. If it is not there it will not be able to find soory.
    /// </summary>
    public static void NormalMusicTrack()
    {
        subMusicPlayer.Stop();
        musicPlayer.Play();
    }

    /// <summary>
    /// if a extra track plays it will override if a track is in that slot busy. also need to ake sire their is a track
    /// </summary>
    /// <param name="nameOfTrack"></param>
    public static void BonusMusicTrack(string nameOfTrack)
    {
        // The main track pauses even when the name is unknown, which leaves no music playing.
        musicPlayer.Pause();
        if (audioClips.ContainsKey(nameOfTrack))
        {
            AudioClip c = audioClips[nameOfTrack];
            subMusicPlayer.clip = c;
            subMusicPlayer.Play();
        }
          

    }
}
