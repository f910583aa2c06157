/*
 * Keeps one persistent audio manager that owns the game's sounds and the player's music and
 * sound-effect switches. Awake keeps the first instance across scene loads, builds a child
 * AudioSource for each configured Sound and groups the sources by SoundType. Start then reads the
 * saved switches and mutes the matching groups, so the sources must exist before the settings are
 * applied. Named sounds are played, stopped and faded by looking them up in the sounds array,
 * while the dedicated Play methods put a fixed clip on one of the inspector-assigned sources.
 * Toggling a switch mutes sources at once and writes the new value to the saved file.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using CylaLin;

/// <summary>
/// One configurable sound: a set of clips, a volume and pitch applied on every play, and a loop
/// flag copied onto its source when the source is assigned.
/// </summary>
[System.Serializable]
public class Sound
{
	public string name;
	public AudioClip[] clip;
	public SoundType soundType;
	/// <summary>
	/// Holds the running fade coroutine so that a later fade or StopSoundFading can stop it.
	/// </summary>
	public IEnumerator coroutine;
	
	[Range(0f, 1f)]
	public float volume;
	[Range(0f,1.5f)]
	public float pitch;
	
	public bool loop;
	
	private AudioSource source;
    /// <summary>
    /// The setter configures the new source at once: it copies loop, turns off play-on-awake and
    /// uses linear rolloff, so loop must be set before assigning. Play, Stop and IsPlaying need a
    /// source assigned first, and CreateSources does this.
    /// </summary>
    public AudioSource Source { 
        get {
            return source;
        }
        set {
            source = value;
            source.loop = loop;
            source.playOnAwake = false;
            source.rolloffMode = AudioRolloffMode.Linear;
        }
    }

    public bool IsPlaying() {
        return source.isPlaying;
    }

    /// <summary>
    /// Puts clip[clipIndex] on the source and reapplies this sound's volume and pitch before
    /// playing, so a volume a fade-out left at zero comes back. clipIndex must be within the clip
    /// array.
    /// </summary>
    public void Play(int clipIndex = 0)
	{
		source.clip = clip[clipIndex];
		source.volume = volume;
		source.pitch = pitch;
		source.Play();
	}

    public void Stop()
    {
        source.Stop();
    }
}

public class AudioController : MonoBehaviour
{
    /// <summary>
    /// The single kept instance, set by the first AudioController to wake; other code reaches the
    /// manager through it.
    /// </summary>
    public static AudioController instance;

	public AudioListener _mainListener;

    private bool _isSfxEnabled;
    private bool _isMusicEnabled;

    /// <summary>
    /// Sounds configured in the inspector. Each gets its own child AudioSource in CreateSources and
    /// is found by an exact name match.
    /// </summary>
    public Sound[] sounds;

    /// <summary>
    /// Fixed sources assigned in the inspector. Several Play methods share one source, so starting
    /// one sound replaces the clip and cuts off whatever that source was playing.
    /// </summary>
    [Header("Sources")]
    public AudioSource characterSource;
    public AudioSource characterDeathSource;
    public AudioSource gameplayEvents;
    public AudioSource gameplayAmbientSource;
    public AudioSource coinsCollectingSource;
    public AudioSource gameplayTrampolineSource;
    public AudioSource uiTransitionSource;
    public AudioSource gameplaySawSource;
    public AudioSource uiButtonsSource;
    public AudioSource transitionSource;
    public AudioSource characterStoreSource;
    public AudioSource eggSource;
    public AudioSource UIPopupSource;
    public AudioSource flagProgressTransitionSource;
    public AudioSource cupRewardingSource;
    public AudioSource travelingCoinsSpawnSource;

    [Header("Clips")]
    public AudioClip gamblingPresentNewChicken;
    public AudioClip noAdsPopupClip;
    public AudioClip noAdsOffer1Clip;
    public AudioClip noAdsOffer2Clip;
    public AudioClip hardmodeAdvertMusicClip;
    public AudioClip arcadeModeAdvertMusicClip;
    public AudioClip rewardCoinsPopupClip;
    public AudioClip rewardCoinsIncreaseClip;
    public AudioClip rewardCoinsEndClip;
    public AudioClip charactersStorePurchasingClip;
    public AudioClip purchasingLevelClip;
    public AudioClip notEnoughtCoinsClip;
    public AudioClip debriefingPassableFullPopupClip;
    public AudioClip debriefPassableFullStarRewardClip;
    public AudioClip debPassFullBtnsPopupClip;
    public AudioClip debriefingPassableLitePopupClip;
    public AudioClip[] jumps;
    public AudioClip[] twist;
    public AudioClip[] impactsWeak;
    public AudioClip[] impactsNormal;
    public AudioClip[] impactsStrong;
    public AudioClip[] impactsHardest;
    public AudioClip tutorialTapClip;
    public AudioClip new_highscore_clip;
    public AudioClip travelingEggsSpawn;
    public AudioClip travelingEggImpact;
    public AudioClip flagProgressTransitionClip;
    public AudioClip travelingCoinsSpawn;
    public AudioClip cupRewardingClip;
    public AudioClip coinsStoreSwipeClip;
    public AudioClip cashPurchasingSuccess;
    public AudioClip arcadeButtonUnlockingClip;

    public AudioClip uiSoftButtonClick;
	public AudioClip uiSwipeClip;
	public AudioClip transitionClip;
    public AudioClip uiButtonsClip;
    public AudioClip uiTransitionWhooshClip;
    public AudioClip gameplayReplayWhooshClip;
    public AudioClip coinCollectingClip;
	public AudioClip finishingClip;
    public AudioClip sawDeath;
    public AudioClip eggCreatingClip;
    public AudioClip eggCrashClip;

    /// <summary>
    /// Round-robin positions into the jumps and twist arrays, advanced after each play so that
    /// repeated events change clips.
    /// </summary>
    private int indexOfJump = 0;
    private int indexOfTwist = 0;
    public int indexOfFall = 0;
    private int limitOfFalls = 3;

    /// <summary>
    /// Sources grouped by SoundType. Muting works on whole groups, and a type with no registered
    /// source is skipped.
    /// </summary>
    public Dictionary<SoundType, List<AudioSource>> sources = new Dictionary<SoundType, List<AudioSource>>();

    #region SINGLETON

    void Awake() {
        Singleton();
    }

    /// <summary>
    /// The first instance claims the static slot, survives scene loads and builds its sources. Any
    /// later copy, such as one in a reloaded scene, is destroyed at once, so only one set of
    /// sources exists.
    /// </summary>
    void Singleton() {
        if (instance == null) {
            instance = this; 
            DontDestroyOnLoad(gameObject);
            CreateSources();
        }
        else {
            DestroyImmediate(gameObject);
        }
    }

	/// <summary>
	/// Pauses or resumes all audio globally through the listener, apart from the music and
	/// sound-effect mute switches.
	/// </summary>
	public void EnableAudio(bool enable)
    {
        AudioListener.pause = !enable;
    }

    #endregion

    #region START

    /// <summary>
    /// Runs after every Awake, so CreateSources has filled the groups before the saved mute state
    /// is applied to them.
    /// </summary>
    void Start(){
       ProcessSavedData();
    }

    /// <summary>
    /// Creates one child object with an AudioSource for each Sound, hands the source to the Sound
    /// so it is configured, and registers it under that Sound's type.
    /// </summary>
    void CreateSources()
    {
        for (int i = 0; i < sounds.Length; i++)
        {
            GameObject _go = new GameObject("AudioSource " + sounds[i].name);
            _go.transform.SetParent(transform);
            sounds[i].Source = _go.AddComponent<AudioSource>();
            AddSource(sounds[i].soundType, sounds[i].Source);
        }
    }

    /// <summary>
    /// Appends the source to the list for its type and creates the list for the first source of
    /// that type. Registering the same source twice adds it twice.
    /// </summary>
    public void AddSource(SoundType _soundType, AudioSource _source)
    {
        List<AudioSource> _list = null;
        if (sources.TryGetValue(_soundType, out _list))
        {
            _list.Add(_source);
        }
        else {
            _list = new List<AudioSource>();
            _list.Add(_source);
            sources.Add(_soundType, _list);
        }
    }

    /// <summary>
    /// Loads the saved switches. With no saved file, both switches default to on, a new file is
    /// written and no muting is applied. Otherwise the saved values set the flags and mute the
    /// groups.
    /// </summary>
    void ProcessSavedData(){
        AudioSerializableData data = AudioSerializableData.Load();
        if (data == null){
            data = new AudioSerializableData();
            data.isMusicEbabled = true;
            data.isSfxEnabled = true;
            _isMusicEnabled = true;
            _isSfxEnabled = true;
            AudioSerializableData.Save(data);
        }else{
            _isMusicEnabled = data.isMusicEbabled;
            _isSfxEnabled = data.isSfxEnabled;
            ConfigureSfxSources(_isSfxEnabled);
            ConfigureMusicSources(_isMusicEnabled);
        }
    }

    public bool IsSfxEnabled()
    {
        return _isSfxEnabled;
    }

    public bool IsMusicEnabled()
    {
        return _isMusicEnabled;
    }

    /// <summary>
    /// Updates the flag and mutes or unmutes sound effects right away, then writes the value back
    /// only when a saved file loads. If none loads, the change lasts for this session only.
    /// </summary>
    public void ConfigureSfx(bool _enabled)
    {
        _isSfxEnabled = _enabled;
        ConfigureSfxSources(_enabled);
        AudioSerializableData data = AudioSerializableData.Load();
        if (data != null)
        {
            data.isSfxEnabled = _enabled;
            AudioSerializableData.Save(data);
        }
    }

    void ConfigureSfxSources(bool _enabled)
    {
        EnableAudioSourcesOfType(SoundType.SFX, _enabled);
        DeprecatedEnablingSFXSources(_enabled);
    }

    /// <summary>
    /// Mutes the listed inspector sources one by one alongside the SFX group, so each of these
    /// fields must be assigned for this to complete.
    /// </summary>
    void DeprecatedEnablingSFXSources(bool enabled)
    {
        characterDeathSource.mute = (!enabled);
        characterSource.mute = (!enabled);
        gameplayEvents.mute = (!enabled);

        gameplayAmbientSource.mute = (!enabled);
        coinsCollectingSource.mute = (!enabled);
        gameplayTrampolineSource.mute = (!enabled);

        uiTransitionSource.mute = (!enabled);
        gameplaySawSource.mute = (!enabled);

        uiButtonsSource.mute = (!enabled);
        transitionSource.mute = (!enabled);
        eggSource.mute = (!enabled);

        UIPopupSource.mute = (!enabled);
        flagProgressTransitionSource.mute = (!enabled);
        cupRewardingSource.mute = (!enabled);

        travelingCoinsSpawnSource.mute = (!enabled);
    }

    public void ConfigureMusic(bool _enabled)
    {
        _isMusicEnabled = _enabled;
        ConfigureMusicSources(_enabled);
        AudioSerializableData data = AudioSerializableData.Load();
        if (data != null)
        {
            data.isMusicEbabled = _enabled;
            AudioSerializableData.Save(data);
        }
    }

    /// <summary>
    /// Music muting reaches only sources registered under SoundType.Music; the fixed inspector
    /// sources are not touched.
    /// </summary>
    void ConfigureMusicSources(bool _enabled)
    {
        EnableAudioSourcesOfType(SoundType.Music, _enabled);
    }

    void EnableAudioSourcesOfType(SoundType _soundType, bool _enabled)
    {
        List<AudioSource> _list = null;
        if (sources.TryGetValue(_soundType, out _list))
        {
            foreach (AudioSource _source in _list)
            {
                _source.mute = !_enabled;      
            }
        }
    }

    #endregion

    #region GENERIC PLAYBACK

      public void Play(Sound sound, int soundIndex = 0){
          sound.Play(soundIndex);
      }

    /// <summary>
    /// Looks the sound up by name and plays it. An unknown name only produces the lookup warning,
    /// and nothing plays.
    /// </summary>
    public void Play(string soundName, int soundIndex = 0)
    {
        Sound _sound = FindSoundByName(soundName);
        if (_sound != null)
        {
            Play(_sound, soundIndex);
        }
    }

    public void Stop(Sound sound)
    {
        sound.Stop();
    }

    public void Stop(string soundName)
    {
        Sound _sound = FindSoundByName(soundName);
        if (_sound != null)
        {
            Stop(_sound);
        }
        else {
            LogSoundNotFoundWarning(soundName);
        }       
    }

    /// <summary>
    /// Linear search that returns the first Sound whose name matches exactly, or logs a warning and
    /// returns null.
    /// </summary>
    public Sound FindSoundByName(string name)
    {
        foreach (Sound _sound in sounds)
        {
            if (_sound.name == name)
            {
                return _sound;
            }
        }
        Debug.LogWarning("AudioController: sound " + name + " not found");
        return null;
    }

    public void FadeOutSound(string name)
    {
        Sound _sound = FindSoundByName(name);
        if (_sound != null)
        {
            FadeOutSound(_sound);
        }
        else {
            LogSoundNotFoundWarning(name);
        }
    }

    /// <summary>
    /// Cancels any fade already running on this sound before starting a new one, so two fades never
    /// lower the same source at once.
    /// </summary>
    public void FadeOutSound(Sound sound)
    {
        StopSoundFading(sound);
        sound.coroutine = CoroutineFadeOutSound(sound.Source);
        StartCoroutine(sound.coroutine);
    }

    /// <summary>
    /// Lowers the volume by half a unit per second of frame time, so a source at volume 1 fades in
    /// about two seconds and is then stopped. The volume is not restored here; the next Sound.Play
    /// resets it.
    /// </summary>
    IEnumerator CoroutineFadeOutSound(AudioSource audioSource)
    {
        float _volume = audioSource.volume;

        while (_volume > 0)
        {
            _volume -= Time.deltaTime * 0.5f;
            audioSource.volume = _volume;
            yield return null;
        }
        audioSource.Stop();
        yield return null;
    }

    /// <summary>
    /// Stops the stored fade coroutine and leaves the volume wherever the fade had reached.
    /// </summary>
    public void StopSoundFading(Sound sound)
    {
        if (sound.coroutine != null)
        {
            StopCoroutine(sound.coroutine);
        }
    }

    public void StopSoundFading(string soundName)
    {
        Sound _sound = FindSoundByName(soundName);
        if (_sound != null)
        {
            StopSoundFading(_sound);
        }
        else {
            LogSoundNotFoundWarning(soundName);
        }
    }

    public bool IsPlaying(Sound sound)
    {
        return sound.IsPlaying();
    }

    public bool IsPlaying(string soundName)
    {
        Sound _sound = FindSoundByName(soundName);
        if (_sound != null)
        {
            return IsPlaying(_sound);
        }
        else {
            LogSoundNotFoundWarning(soundName);
            return false;
        }
    }

    void LogSoundNotFoundWarning(string soundName)
    {
        Debug.LogWarning("AudioController: sound " + soundName + " not found");
    }

    public void PlayTravelingCoinsSpawn()
    {
        travelingCoinsSpawnSource.clip = travelingCoinsSpawn;
        travelingCoinsSpawnSource.Play();
    }

    public void PlayFlagProgressTransition()
    {
        flagProgressTransitionSource.clip = flagProgressTransitionClip;
        flagProgressTransitionSource.Play();
    }

    public void PlayCupRewarding()
    {
        cupRewardingSource.clip = cupRewardingClip;
        cupRewardingSource.Play();
    }

    /// <summary>
    /// The traveling-egg methods and the egg widget methods all share eggSource, so each one
    /// interrupts the others.
    /// </summary>
    public void PlayTravelingEggsSpawn()
    {
        eggSource.clip = travelingEggsSpawn;
        eggSource.Play();
    }

    public void PlayTravelingEggImpact()
    {
        eggSource.clip = travelingEggImpact;
        eggSource.Play();
    }

	//GAMBLING CHICKEN

    public void PlayGamblingCoolPresent()
    {
        characterSource.clip = gamblingPresentNewChicken;
        characterSource.Play();
    }

    //COIN STORE OK

    public void PlayCoinsStoreSwipe()
    {
        coinsCollectingSource.clip = coinsStoreSwipeClip;
        coinsCollectingSource.Play();
    }

    public void PlayCashPurchasingSuccess()
    {
        coinsCollectingSource.clip = cashPurchasingSuccess;
        coinsCollectingSource.Play();
    }

    public void PlayNoAdsPopup()
    {
        UIPopupSource.clip = noAdsPopupClip;
        UIPopupSource.Play();
    }

    public void PlayNoAdsOfferOne()
    {
        coinsCollectingSource.clip = noAdsOffer1Clip;
        coinsCollectingSource.Play();
    }

    public void PlayNoAdsOfferTwo()
    {
        UIPopupSource.clip = noAdsOffer2Clip;
        UIPopupSource.Play();
    }

	public void PlayNewHighscore() {
		coinsCollectingSource.clip = new_highscore_clip;
		coinsCollectingSource.Play();	
	}

    //COIN REWARD OK

    public void PlayRewardCoinsPopup()
    {
        UIPopupSource.clip = rewardCoinsPopupClip;
        UIPopupSource.Play();
    }

    public void PlayRewardCoinsIncrease()
    {
        coinsCollectingSource.clip = rewardCoinsIncreaseClip;
        coinsCollectingSource.Play();
    }

    public void PlayRewardCoinsEnd()
    {
        UIPopupSource.clip = rewardCoinsEndClip;
        UIPopupSource.Play();
    }

    //POWERUPS CHOOSE OK

    public void PlayAdvertHardmodeSound()
    {
        coinsCollectingSource.clip = hardmodeAdvertMusicClip;
        coinsCollectingSource.Play();
    }

    public void PlayAdvertArcadeModeSound()
    {
        coinsCollectingSource.clip = arcadeModeAdvertMusicClip;
        coinsCollectingSource.Play();
    }

    //ARCAD MODE OK

    public void PlayArcadeButtonUnlocking()
    {
        coinsCollectingSource.clip = arcadeButtonUnlockingClip;
        coinsCollectingSource.Play();
    }
  
    //DEBRIEFING OK

    public void PlayDebriefPassableFullPopup()
    {
        UIPopupSource.clip = debriefingPassableFullPopupClip;
        UIPopupSource.Play();
    }

    public void PlayDebriefPassableFullStarReward()
    {
        coinsCollectingSource.clip = debriefPassableFullStarRewardClip;
        coinsCollectingSource.Play();
    }

    public void PlayDebriefPassableButtonsPopup()
    {
        UIPopupSource.clip = debPassFullBtnsPopupClip;
        UIPopupSource.Play();
    }

    public void PlayDebriefingPassableLitePopup()
    {
        UIPopupSource.clip = debriefingPassableLitePopupClip;
        UIPopupSource.Play();
    }

    //TUTORIAL LEVEL OK
    public void PlayTutorialTap(){
        // Resets the pitch because PlayUIButtonClick leaves a random pitch on this shared source.
        uiButtonsSource.pitch = 1f;
        uiButtonsSource.clip = tutorialTapClip;
        uiButtonsSource.Play();
    }

    public void PlayPurchasingCharacter(){
        uiButtonsSource.pitch = 1f;
        uiButtonsSource.clip = charactersStorePurchasingClip;
        uiButtonsSource.Play();
    }

    public void PlayPurchasingLevel()
    {
        uiButtonsSource.pitch = 1f;
        uiButtonsSource.clip = purchasingLevelClip;
        uiButtonsSource.Play();
    }

    public void PlayNotEnoughtCoins()
    {
        uiButtonsSource.pitch = 1f;
        uiButtonsSource.clip = notEnoughtCoinsClip;
        uiButtonsSource.Play();
    }

    //LIGHT CLICK OK
	public void PlaySwipe(){
		transitionSource.clip = uiSwipeClip;
		transitionSource.Play ();
	}

	public void PlayTransitionWhoosh(){
		transitionSource.clip = transitionClip;
		transitionSource.Play ();
	}

    public void PlayUISoftButtonClick()
    {
        uiButtonsSource.pitch = 1f;
        uiButtonsSource.clip = uiSoftButtonClick;
        uiButtonsSource.Play();
    }

    //BUTTON CLICK OK

    public void PlayUIButtonClick(){
        // Moves the pitch up to 0.2 either side of 1, so each click plays at a pitch between 0.8
        // and 1.2 and repeated clicks differ slightly.
        float _variations = 0.4f;
        uiButtonsSource.pitch = 1f + Random.Range(-_variations/2f, _variations/2f);
		uiButtonsSource.clip = uiButtonsClip;
		uiButtonsSource.Play ();
	}



    //EGG WIDGET OK

    public void PlayEggCreating()
    {
        eggSource.clip = eggCreatingClip;
        eggSource.Play();
    }

    public void PlayEggCrash()
    {
        eggSource.clip = eggCrashClip;
        eggSource.Play();
    }

    public void PlaySawDeath()
    {
        gameplaySawSource.clip = sawDeath;
		gameplaySawSource.Play ();
	}

    /// <summary>
    /// The pitch stays on the source and affects every later PlaySawDeath.
    /// </summary>
    public void SetGameplaySawSourcePitch(float _pitch)
    {
        gameplaySawSource.pitch = _pitch;
    }

	/// <summary>
	/// Plays whatever clip is already on gameplayTrampolineSource, because no clip is assigned
	/// here.
	/// </summary>
	public void PlayTrampoline(){
        gameplayTrampolineSource.Play();
    }

    public void PlayUITransitionWhoosh()
    {
        uiTransitionSource.clip = uiTransitionWhooshClip;
        uiTransitionSource.Play();
    }

    public void PlayGameplayReplayWhoosh()
    {
        uiTransitionSource.clip = gameplayReplayWhooshClip;
        uiTransitionSource.Play();
    }

    public void SetGameplayAmbientVolume(float _volume)
    {
        gameplayAmbientSource.volume = _volume;
    }

	public void SetGameplayAmbientPitch(float _pitch){
		gameplayAmbientSource.pitch = _pitch;
	}

	public void SetCharacterPitch(float _pitch){
		characterSource.pitch = _pitch;
	}

	public void SetCoinCollectingPitch(float _pitch){
		coinsCollectingSource.pitch = _pitch;
	}

    /// <summary>
    /// Shared by the fade-in and the fade-out, so starting either one stops the other and the two
    /// never fight over the volume.
    /// </summary>
    IEnumerator coroutineGameplayAmbient;
	public void PlayGameplayAmbient () {
		if (coroutineGameplayAmbient != null)
		{
			StopCoroutine(coroutineGameplayAmbient);
		}
		coroutineGameplayAmbient = Coroutine_GameplayAmbientStart();
		StartCoroutine(coroutineGameplayAmbient);
	}
		
	/// <summary>
	/// Starts from silence and raises the volume by one unit per second, clamped at 1. At 60 frames
	/// per second each step adds about 0.017, and the fade takes about a second.
	/// </summary>
	IEnumerator Coroutine_GameplayAmbientStart () {
		gameplayAmbientSource.volume = 0f;
		gameplayAmbientSource.Play ();
		float _volume = 0f;

		while (_volume < 1f) {
			_volume += Time.deltaTime;
			if (_volume > 1f) {
				_volume = 1f;
			}
			gameplayAmbientSource.volume = _volume;
			yield return null;
		}
		yield return null;
	}

	public void StopGameplayAmbient () {
		if (coroutineGameplayAmbient != null)
		{
			StopCoroutine(coroutineGameplayAmbient);
		}
		coroutineGameplayAmbient = Coroutine_GameplayAmbientStop();
		StartCoroutine(coroutineGameplayAmbient);
	}

    /// <summary>
    /// Silences the ambient source without stopping it or its coroutine, so a running fade-in
    /// overwrites this volume on its next frame.
    /// </summary>
    public void MuteGameplayAmbient()
    {
        gameplayAmbientSource.volume = 0f;
    }

	/// <summary>
	/// Fades down from the current volume at one unit per second, clamped at 0, then stops
	/// playback. A source at half volume takes about half a second.
	/// </summary>
	IEnumerator Coroutine_GameplayAmbientStop () {
		float _volume = gameplayAmbientSource.volume;
		while (_volume > 0f) {
			_volume -= Time.deltaTime; 
			if (_volume < 0f) { 
				_volume = 0f;
			}
			gameplayAmbientSource.volume = _volume;
			yield return null;
		}
		gameplayAmbientSource.Stop ();
		yield return null;
	}
		
    //HIGHSCORE OK

	public void PlayFinishing(){
		gameplayEvents.clip = finishingClip;
		gameplayEvents.Play ();
	}

    //COIN OK

    public void PlayCoinCollecting()
    {
        coinsCollectingSource.clip = coinCollectingClip;
        coinsCollectingSource.Play();
    }

    //CHARACTER OK

    public void PlayJump()
    {
        // Plays the next jump clip and wraps the index at the array length, so with three clips
        // the order is 0, 1, 2, 0.
        characterSource.clip = jumps[indexOfJump];
        characterSource.Play();

        indexOfJump++;
        if (indexOfJump >= jumps.Length)
        {
            indexOfJump = 0;
        }
    }

    public void PlayTwist()
    {
        characterSource.clip = twist[indexOfTwist];
        characterSource.Play();

        // Switches between 0 and 1, because 0 becomes 1 and 1 becomes 0. Only the first two twist
        // clips are used, and the array needs at least two.
        indexOfTwist = -indexOfTwist + 1;
    }

    //BASIC OK
    public void PlayStandartDeath(float _power)
    {
        // Chooses the impact set by power: above 40 is hardest, above 30 strong, above 15 normal,
        // anything else weak. A power of 35 selects impactsStrong at the current fall index, and
        // exactly 40 still counts as strong.
        if (_power > 40f)
        {
            characterDeathSource.clip = impactsHardest[indexOfFall];
        }
        else if (_power > 30f)
        {
            characterDeathSource.clip = impactsStrong[indexOfFall];
        }
        else if (_power > 15f)
        {
            characterDeathSource.clip = impactsNormal[indexOfFall];
        }
        else
        {
            characterDeathSource.clip = impactsWeak[indexOfFall];
        }

        characterDeathSource.Play();

        // The index resets only after it passes limitOfFalls, so it cycles 0, 1, 2, 3, and each
        // impact array needs at least four clips.
        indexOfFall++;
        if (indexOfFall > limitOfFalls)
        {
            indexOfFall = 0;
        }
    }

    /// <summary>
    /// Uses clip 4 of the chosen set with the same power thresholds, so each impact array needs a
    /// fifth clip. The round-robin fall index is not advanced.
    /// </summary>
    public void PlaySlomoDeath(float _power)
    {
        if (_power > 40f)
        {
            characterDeathSource.clip = impactsHardest[4];
        }
        else if (_power > 30f)
        {
            characterDeathSource.clip = impactsStrong[4];
        }
        else if (_power > 15f)
        {
            characterDeathSource.clip = impactsNormal[4];
        }
        else
        {
            characterDeathSource.clip = impactsWeak[4];
        }

        characterDeathSource.Play();
    }

    #endregion
}
