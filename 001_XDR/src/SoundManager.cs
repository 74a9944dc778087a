/*
 * Plays sounds by name, each on its own new GameObject named after the sound, so GameObject.Find
 * by that name tells whether it was already started. Clips come either from Resources/Sound,
 * cached in dicNameAudioClip, or from an asset bundle requested through ResourceManager; in the
 * bundle case, LoadComplete finishes the play when the clip arrives. Per-name flags in dicNameLoop
 * and dicNameLoopOverlap carry the loop setting and the effect-versus-BGM choice across that wait.
 * One BGM source is kept in bgmAudio, and starting another stops and unloads the old one first.
 */
using System.Collections.Generic;
using UnityEngine;

public class SoundManager : MonoBehaviour
{
    /// <summary>
    /// While true, Update runs a timer that picks a new random interval each time it elapses.
    /// </summary>
    private bool isRandomPlayFisheryAudio = false;
    private float timeToPlayFisheryAudio = 3; //초기 3초 체크
    private float timeElapsePlayAudio = 0; //누적시간. 1초마다 인터벌
    public GameObject audioListener = null;

    private static SoundManager _inst = null;

    /// <summary>
    /// Loop flag per name for asset-bundle requests, read and removed by LoadComplete.
    /// </summary>
    private Dictionary<string, bool> dicNameLoop = new Dictionary<string, bool>();
    private Dictionary<string, AudioClip> dicNameAudioClip = new Dictionary<string, AudioClip>();
    /// <summary>
    /// Names present here are played as effects by LoadComplete; a bundle clip whose name is absent
    /// is played as BGM.
    /// </summary>
    private Dictionary<string, bool> dicNameLoopOverlap = new Dictionary<string, bool>();
    private AudioSource bgmAudio;//현재 플레이 되는 BGM

    //bgm, effect Sound Volume
    public static float volumeBGM = 1;

    public static float volumeEffect = 1;

    public static SoundManager GetInstance()
    {
        if (_inst == null)
        {
            if (GameObject.Find("SoundManager") != null)
            {
                _inst = GameObject.Find("SoundManager").GetComponent<SoundManager>();
            }
            else
            {
                GameObject obj = (GameObject)Resources.Load("Prefab/GamePlayScene/SoundManager");
                GameObject go = (GameObject)GameObject.Instantiate(obj);
                // Instantiate appends "(Clone)" to the name; restoring the prefab's name lets the
                // Find at the top locate it on later calls.
                go.name = obj.name;
                _inst = go.GetComponent<SoundManager>();
                return _inst;
            }
        }
        return _inst;
    }

    // Use this for initialization
    private void Start()
    {
        Initialize();
    }

    //체크하지 않으면 추가되지 않았다면 추가된다. 체크해도 안전한 코드 - 중복 추가 안 됨.
    public void Initialize()
    {
        // Removing before adding keeps a single subscription however often this runs, which
        // matters because PlayAssetBundle calls it on every request.
        ResourceManager.GetInstance().m_loadHabEventHandler -= LoadComplete;
        ResourceManager.GetInstance().m_loadHabEventHandler += LoadComplete;
    }

    public void Release()
    {
        ResourceManager.GetInstance().m_loadHabEventHandler -= LoadComplete;
    }

    // Update is called once per frame
    private void Update()
    {
        if (isRandomPlayFisheryAudio == true)
        {
            timeElapsePlayAudio += Time.deltaTime;
            if (timeElapsePlayAudio >= timeToPlayFisheryAudio)
            {
                timeElapsePlayAudio = 0;
                // The integer overload of Random.Range excludes its upper bound, so the next
                // interval is a whole number of seconds from 15 to 29.
                timeToPlayFisheryAudio = Random.Range(15, 30);  // int
            }
        }
    }

    public bool Play(string name, bool isLoop = false, bool isBGM = false, bool isAssetBundle = false)
    {
        if (isBGM == true)
        {
            if (GameGlobal.optionBgSound == true)
            {
                SetBGMVolume(1);
            }
            else
            {
                SetBGMVolume(0);
            }
        }
        else
        {
            if (GameGlobal.optionEffectSound == false)
            {
                return false;
            }
        }

        // An existing object with this name means the sound was started before; it is only resumed
        // if stopped, and isLoop is not applied to it.
        GameObject findObj = GameObject.Find(name);
        if (findObj != null)
        {
            AudioSource aSource = findObj.GetComponent<AudioSource>();
            if (aSource != null)
            {
                if (aSource.isPlaying == false)
                {
                    aSource.Play();
                }
            }

            return true;
        }

        if (isAssetBundle == false)
        {
            // The result of PlayResource is ignored, so true is returned even when no clip was
            // found.
            PlayResource(name, isLoop, isBGM);
        }
        else
        {
            if (isBGM == false)
            {
                // Marks a bundle effect so LoadComplete plays it as an effect; a BGM request is
                // left unmarked and so is treated as BGM there.
                dicNameLoopOverlap[name] = false;
            }
            PlayAssetBundle(name, isLoop);
        }

        return true;
    }

    public bool PlayEx(string name, bool isLoop, bool isBGM = false, bool isAssetBundle = false, bool isMultiplePlay = true)
    {
        if (isBGM == true)
        {
            if (GameGlobal.optionBgSound == true)
            {
                SetBGMVolume(1);
            }
            else
            {
                SetBGMVolume(0);
            }
        }
        else
        {
            if (GameGlobal.optionEffectSound == false)
            {
                return false;
            }
        }

        // With multiple play allowed, an effect skips the name lookup, so each call creates
        // another source playing over the ones already running.
        if (isBGM == true || isMultiplePlay == false)
        {
            GameObject findObj = GameObject.Find(name);
            if (findObj != null)
            {
                AudioSource aSource = findObj.GetComponent<AudioSource>();
                if (aSource != null)
                {
                    if (aSource.isPlaying == false)
                    {
                        aSource.Play();
                    }
                }

                return true;
            }
        }

        if (isBGM == true)
        {
            // Removing the name makes LoadComplete treat a bundle clip as BGM; only the presence
            // of the name is checked there, never the stored value.
            dicNameLoopOverlap.Remove(name);
        }
        else if (dicNameLoopOverlap.ContainsKey(name) == false)
        {
            dicNameLoopOverlap.Add(name, isMultiplePlay);
        }
        else
        {
            dicNameLoopOverlap[name] = isMultiplePlay;
        }

        if (isAssetBundle == false)
        {
            PlayResource(name, isLoop, isBGM);
        }
        else
        {
            PlayAssetBundle(name, isLoop);
        }

        return true;
    }

    private bool PlayResource(string name, bool isLoop, bool isBGM)
    {
        AudioClip clip = null;

        // Clips are cached by name on first load; a name with no clip under Resources/Sound
        // returns false and is not cached, so it is looked up again next time.
        if (dicNameAudioClip.ContainsKey(name) == true)
        {
            clip = dicNameAudioClip[name];
        }
        else
        {
            string path = "Sound/" + name;
            clip = (AudioClip)Resources.Load(path);

            if (clip == null)
                return false;

            dicNameAudioClip.Add(name, clip);
        }

        PlayAudioClip(clip, Vector3.zero, isLoop, isBGM, name);

        return true;
    }

    private void PlayAssetBundle(string name, bool isLoop)
    {
        if (Global.isUseHABLoad == false)
        {
            return;
        }

        // Re-subscribes in case ResourceManager.Release cleared its listeners.
        Initialize();

        if (dicNameLoop.ContainsKey(name) == false)
        {
            dicNameLoop.Add(name, isLoop);
        }
        else
        {
            dicNameLoop[name] = isLoop;
        }

        // The request carries this GameObject's name so LoadComplete can ignore loads made for
        // other requesters.
        ResourceManager.GetInstance().LoadHab(eResourceType.Audio, name, this.gameObject.name);
    }

    public void Stop(string name)
    {
        GameObject findObj = GameObject.Find(name);
        if (findObj != null)
        {
            // Destroying rather than stopping means the next Play for this name creates a fresh
            // source.
            GameObject.Destroy(findObj);
        }
    }

    public void Pause(string name)
    {
        GameObject findObj = GameObject.Find(name);
        if (findObj != null)
        {
            AudioSource aSource = findObj.GetComponent<AudioSource>();
            aSource.Pause();
        }
    }

    public void StopBGM()
    {
        if (bgmAudio != null)
        {
            bgmAudio.Stop();
            if (bgmAudio.clip != null)
            {
                // The clip is released both as a bundle asset and through Resources.UnloadAsset
                // before the source object is destroyed.
                ResourceManager.GetInstance().UnLoadHab(bgmAudio.clip.name, this.gameObject.name);
                Resources.UnloadAsset(bgmAudio.clip);
                bgmAudio.clip = null;
            }
            GameObject.Destroy(bgmAudio.gameObject);
            bgmAudio = null;
        }
    }

    public void StopAll()
    {
        // Stops every AudioSource in the scene, not only those made here, and destroys none of
        // them.
        AudioSource[] audios = FindObjectsOfType(typeof(AudioSource)) as AudioSource[];
        foreach (AudioSource s in audios)
            s.Stop();
    }

    public AudioSource PlayAudioClip(AudioClip clip, Vector3 position, bool isLoop, bool isBGM, string name)
    {
        // The new object takes the sound's name, which is what Play, Stop, Pause and LoadComplete
        // search for.
        GameObject temp = new GameObject(name);
        if (audioListener != null)
        {
            temp.transform.parent = audioListener.transform;
        }
        temp.transform.localPosition = Vector3.zero;

        AudioSource aSource = (AudioSource)temp.AddComponent("AudioSource");

        aSource.rolloffMode = AudioRolloffMode.Logarithmic;

        aSource.clip = clip;
        if (isBGM == true)
        {
            // The previous BGM is stopped and unloaded before this source becomes the tracked one.
            StopBGM();
            aSource.volume = volumeBGM;
            bgmAudio = aSource;

            if (temp.GetComponent<DontDestroyScript>() == null)
            {
                temp.AddComponent<DontDestroyScript>();
            }
        }
        else
        {
            aSource.volume = volumeEffect;
        }
        aSource.loop = isLoop;
        aSource.Play();
        // One-shot sources destroy themselves after clip.length seconds; looping ones stay until
        // Stop or StopBGM removes them.
        if (isLoop == false)
        {
            GameObject.Destroy(temp, clip.length);
        }

        return aSource;
    }

    private void LoadComplete(Object obj, eResourceType type, long id, string scriptName)
    {
        if (obj == null)
        {
            return;
        }

        // Every load from ResourceManager reaches this handler, so loads for other requesters or
        // other types are ignored.
        if (scriptName != this.gameObject.name)
        {
            //반환된 object가 요청한 instance와 다르다.
            return;
        }

        if (type != eResourceType.Audio)
        {
            //요청한 type과 반환된 type이 다르다.
            return;
        }

        AudioClip clip = (AudioClip)obj;

        bool isLoop = false;
        // The loop flag is looked up by the clip's name, so it is found only if that equals the
        // name passed to PlayAssetBundle; otherwise the clip plays once.
        if (dicNameLoop.ContainsKey(clip.name) == true)
        {
            isLoop = dicNameLoop[clip.name];
            dicNameLoop.Remove(clip.name);
        }
        else
        {
            //bgm 용량이 커서 재생이 끝나도 정지되지 않고 isLoop가 stop임에도 불구하고 계속 플레이되는 현상 체크용
        }

        // If a source with this name appeared while the bundle was loading, it is reused with the
        // requested loop setting instead of starting a second one.
        GameObject findObj = GameObject.Find(clip.name);
        if (findObj != null)
        {
            AudioSource aSource = findObj.GetComponent<AudioSource>();
            aSource.loop = isLoop;
            if (aSource.isPlaying == false)
            {
                aSource.Play();
            }

            return;
        }

        if (dicNameLoopOverlap.ContainsKey(clip.name) == true)
        {
            dicNameLoopOverlap.Remove(clip.name);
            PlayAudioClip(clip, Vector3.zero, isLoop, false, clip.name);
        }
        else
        {
            PlayAudioClip(clip, Vector3.zero, isLoop, true, clip.name);
        }
    }

    //현재 재생중인 BGM 볼륨 조정
    public void SetBGMVolume(float v)
    {
        volumeBGM = v;
        if (bgmAudio != null)
        {
            bgmAudio.volume = v;
        }
    }

    /// <summary>
    /// Only sources created afterwards use the new value; effects already playing keep their
    /// volume.
    /// </summary>
    public void SetEffectVolume(float v)
    {
        volumeEffect = v;
    }
}
