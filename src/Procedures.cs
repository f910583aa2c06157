/*
 * Central hub of gameplay procedures, reached through a static instance set in Awake. It starts
 * rounds, handles finishing, dying and losing, restarts levels, updates the score and runs slow
 * motion. Slow motion is one coroutine held in slowmo_enumerator, and every warp or unwarp stops
 * the stored one before acting, so only one warp coroutine runs at a time. Many methods reach
 * other singletons without null checks, so those must exist in the scene.
 */
using UnityEngine;
using System.Collections;
using CylaLin.GameEvents;

// Project : Nightcore
public class Procedures : MonoBehaviour {

	/// <summary>
	/// Set by the most recently awakened instance.
	/// </summary>
	public static Procedures instance;
	/// <summary>
	/// Handle of the last warp coroutine, kept so a later warp or unwarp can stop it. It stays set
	/// after the coroutine finishes.
	/// </summary>
	IEnumerator slowmo_enumerator;
	public BoolParameter editorAlwaysSlomoAvailable;
	public GameEvent onLevelComplete;
	
	void Update(){

		if (Input.GetKeyDown (KeyCode.P)) {
			Pause ();
		}

	}

	void Pause(){

		// Toggles between paused and normal speed. Pausing during slow motion and unpausing
		// returns the game to 1, not 0.2, and fixedDeltaTime is not touched.
		if (Time.timeScale == 0) {
			Time.timeScale = 1;
		} else {
			Time.timeScale = 0;
		}

	}

	void Awake(){
		instance = this;
	}

	public void CreateDramaticDeathInputListener(){

		GameObject gameObject = new GameObject ("Dramatic Death input listener");

		gameObject.AddComponent<DramaticDeathInputListener> ();

	}
	

	public void RoundStart(){
		
		PlayRoundStartSounds();
		
		ResetTimeScale();
		
	}

	void PlayRoundStartSounds(){

		// Only the Next state plays sounds. First, NextAsNew and a missing initializer play
		// nothing.
		if(MonoInitializator.instance == null){ return; }

		switch (MonoInitializator.instance.statement) {

		case MonoEnumState.First:
			
			break;
			
		case MonoEnumState.Next:
			
			AudioController.instance.PlayTransitionWhoosh();

			AudioController.instance.PlayGameplayAmbient();

			break;
			
		case MonoEnumState.NextAsNew:
			
			break;

		}
		
	}

	void ResetTimeScale(){

		GameplayData.instance.ResetGameSpeed ();

	}

	public void OnPlayerFinished(){
		Debug.LogError (" @@@  unity:Stopwatch Procedures-OnPlayerFinished>" + LevelSummaryMessage.instance);

		// The full finish runs only when a summary message object exists. Otherwise a short
		// fallback celebrates and reloads the scene.
		if (LevelSummaryMessage.instance) {
			Debug.LogError (" @@@  unity:Stopwatch Procedures-OnPlayerFinished>LevelSummaryMessage");


			onLevelComplete.OnEvent ();

			DestroyGameplayMenuButton ();


			QualityController.instance.StopGathering ();

			AudioController.instance.PlayFinishing ();
		
			HeroPassive ();
		
			// Bypasses the 20 second cooldown. WaitForSeconds uses scaled time, so at scale 0.2
			// this 0.3 second warp lasts about 1.5 real seconds after its 0.2 second pre-delay.
			WarpTimeImmediate (0.3f);
		
			FireConfetty ();

			Debrief_Passable_Fullscreen_Show ();
		} else {
			StartCoroutine (DebugOnPlayerFinished ());
		}
	}

	IEnumerator DebugOnPlayerFinished(){
		
		DestroyGameplayMenuButton ();
		if (AudioController.instance) {
			AudioController.instance.PlayFinishing ();
		}
		HeroPassive ();
		
		FireConfetty ();
		
		// Waits one scaled second and then reloads the current scene.
		yield return new WaitForSeconds (1);
		
		Application.LoadLevel (Application.loadedLevel);
		
		yield return null;
		
	}
	

	void DestroyGameplayMenuButton(){
		
		if (GameplayMenuButton.instance != null) {
			
			Destroy (GameplayMenuButton.instance.gameObject);
			
		}
		
	}

	public void Debrief_Passable_Fullscreen_Show(){
		
		if (Music.Instance) {
			Music.Instance.StopGameplayMusicImmediate();
		}

		StartCoroutine (Coroutine_DebriefPassableFullscreen());

	}
	
	IEnumerator Coroutine_DebriefPassableFullscreen(){

		// This is a scaled wait, so it stretches while the finish slow motion is active.
		yield return new WaitForSeconds(0.5f);
		
		SaveCoins();
		
		CreatePassableDebriefMessage ();
		
		// Stops any warp and restores scale 1 before switching, because Time.timeScale carries
		// over to the next scene.
		NormalizeTimeScale ();
		
		TransitionController.Instance.SwitchScene(Scenes.PassableDebriefFullscreen);
		
		yield return null;
	}

	public void CreatePassableDebriefMessage(){

		// Flagged before the message object is created.
		PassableParametersObject.instance.isFinished = true;

		GameObject messageObject = new GameObject ();
		messageObject.name = "DebriefingMessageObject";
		PassableDebriefingMessage message = messageObject.AddComponent<PassableDebriefingMessage> ();

		ConfigurePassableDebriefMessage (message);

	}

	void ConfigurePassableDebriefMessage(PassableDebriefingMessage message){

		int total = PassableParametersObject.instance.amountOfCoins;
		// collected holds CoinsLeft, so 0 left rates Best and all left rates Bad. For example, 10
		// coins with 3 left rates Regular. A value below 0 or above total leaves coinsResult
		// unassigned.
		int collected = PassableParametersObject.instance.CoinsLeft;

		if (collected == 0) {
			
			message.coinsResult = PassableLevelResult.Best;

		} else if (collected > 0 && collected < total) {

			message.coinsResult = PassableLevelResult.Regular;
			
		} else if (collected == total) {
			
			message.coinsResult = PassableLevelResult.Bad;

		}

	}

	
	public void OnPlayerFallIntoPit(){

		CommonPlayerKillingProcedures();

	}
	
	public void PlayerLoseCommon(){

		if(MonoInitializator.instance != null){

			// Marks the next load as Next, so PlayRoundStartSounds will play the transition
			// sounds.
			MonoInitializator.instance.statement = MonoEnumState.Next;

		}

		CommonPlayerKillingProcedures();

	}
	
	void EmitCharacterDeathParticles(){
		
		Particles.instance.EmitDustParticles( AbstractPlayableCharacter.instance.Position );
		
	}

	void CommonPlayerKillingProcedures(){

		QualityController.instance.StopGathering();
		
		SaveCoins();

		// From here on, CharacterJump and CharacterSlowdownRotation ignore calls.
		GameplayData.instance.isHeroAlive = false;

		// Normal speed is restored only if a warp is active.
		UnwarpWarpedTime();

		DeactivateCharacter();

		DestroyGameplayMenuButton ();

	}

	public void Player_Lose_Endless(){

		if (!Modules.instance) {
			return;
		}

		Modules.instance.InstantiateArcadeLoseScenario();

	}
	
	public void Player_Lose_Passable(){

		AdventureLoseScenario();

	}

	void AdventureLoseScenario(){

		// Without a Modules instance, the scene simply reloads.
		if(Modules.instance == null){

			Application.LoadLevel(Application.loadedLevel);

		}else{
			Modules.instance.InstantiateAdventureLoseScenario ();

		}

	}

	public void StopAmbientClip(){

		AudioController.instance.StopGameplayAmbient();
		
	}
	
	public void SaveCoins(){

		if(CoinsStorage.instance != null){
			
			CoinsStorage.instance.Save();
			
		}

	}
	
	public void TweakQualityLevel(){
		QualityController.instance.ProcessQuality();
	}

	public void ActivateCharacter(){
		AbstractPlayableCharacter.instance.IsCharacterActive = true;
	}

	public void DeactivateCharacter(){
		AbstractPlayableCharacter.instance.IsCharacterActive = false;
	}

	public void CharacterJump(){
		
		if(GameplayData.instance.isHeroAlive){

			AbstractPlayableCharacter.instance.Jump();
	
		}
		
	}
	
	public void CharacterSlowdownRotation(){
		
		if(GameplayData.instance.isHeroAlive){

			AbstractPlayableCharacter.instance.SlowdownRotation();
		
		}
		
	}

	public void Restart_Level(){

		NormalizeTimeScale ();

		RestartSameLevel();

	}

	void RestartSameLevel(){
		
		Application.LoadLevel(Application.loadedLevel);
		
	}

	public void AddScore(int value){

		// Read, add and write back through GameplayData, so a negative value lowers the score.
		int score = GameplayData.instance.GetScore();

		score += value;

		GameplayData.instance.SetScore(score);

	}
	
	public void RedrawScore(){
		// Appending an empty string turns the int into the label text.
		ScoresUI.instance.SetScoreLabel(GameplayData.instance.GetScore()+"");
		ScoresUI.instance.Shake();
		
	}

	public void ShakeCameraHard(){

		CameraControl.instance.ShakeCameraStrong();

	}

	public void ShakeCameraWeak(){

		CameraControl.instance.ShakeCameraWeak();
		
	}

	public void NormalizeTimeScale(){

		if(slowmo_enumerator != null){

			StopCoroutine (slowmo_enumerator);

		}

		SetDefaultTimeScale();

	}

	public void WarpTime(float _duration){

		// The call works only after 20 seconds since the last use recorded by SetSlomoLastUseTime.
		// Otherwise it does nothing, and no bullet time event fires.
		if(IsTimeWarpAvailable()){

			CylaLin.Handles.instance.OnBulletTimeStart();

			GameplayData.instance.SetSlomoLastUseTime();
			
			if(slowmo_enumerator != null){

				StopCoroutine (slowmo_enumerator);
				
			}

			// The slowdown begins after a 0.2 second scaled pre-delay.
			slowmo_enumerator = WarpTime_Coroutine(_duration, 0.2f);

			StartCoroutine(slowmo_enumerator);


		}

		
	}

	/// <summary>
	/// Skips the cooldown check and the pre-delay, and records no use time, so it doesn't hold back
	/// the next WarpTime.
	/// </summary>
	public void WarpTameAnyWay(float _duration){

		CylaLin.Handles.instance.OnBulletTimeStart();

		if(slowmo_enumerator != null){
			
			StopCoroutine (slowmo_enumerator);
			
		}
		
		slowmo_enumerator = WarpTime_Coroutine(_duration, 0);
		
		StartCoroutine(slowmo_enumerator);

	}

	/// <summary>
	/// Like WarpTime but without the cooldown check. It still records the use time and keeps the
	/// 0.2 second pre-delay.
	/// </summary>
	public void WarpTimeImmediate(float _duration){
		
		CylaLin.Handles.instance.OnBulletTimeStart();

		GameplayData.instance.SetSlomoLastUseTime();
		
		if(slowmo_enumerator != null){

			StopCoroutine (slowmo_enumerator);
			
		}
		
		slowmo_enumerator = WarpTime_Coroutine(_duration, 0.2f);
		
		StartCoroutine(slowmo_enumerator);

	}
	
	public bool IsTimeWarpAvailable(){

		// Exactly 20 seconds counts as available.
		if(GameplayData.instance.GetSlomoTimeSpan() >= new System.TimeSpan(0, 0, 20) ){
			
			return true;

		}

		return false;
		
	}

	IEnumerator WarpTime_Coroutine(float time, float preDelay = 0.2f){
		
		yield return new WaitForSeconds(preDelay);
		
		SetWarpedTimeScale();
		
		// This is a scaled wait, so at scale 0.2 a time of 1 lasts 5 real seconds.
		yield return new WaitForSeconds(time);
		
		SetDefaultTimeScale();

		// Runs only if the coroutine reaches its end. A stop from NormalizeTimeScale or an unwarp
		// skips OnBulletTimeEnd.
		CylaLin.Handles.instance.OnBulletTimeEnd();

		yield return null;
		
	}
	
	void SetWarpedTimeScale(){

		float targetTimeScale = 0.2f;

		AbstractPlayableCharacter.instance.TimeScale = targetTimeScale;
		
		GameplayData.instance.SetGameSpeed( targetTimeScale );
		
		Time.timeScale = targetTimeScale;
		
		// Scaling the fixed step with time keeps physics at 50 steps per real second: 0.2 / (0.2 ×
		// 0.02) = 50, rather than 10 with a 0.02 step.
		Time.fixedDeltaTime = targetTimeScale * 0.02f;
		
		AudioController.instance.SetGameplayAmbientPitch( -0.1f );
		
		AudioController.instance.SetGameplayAmbientVolume( 0.4f );

		AudioController.instance.SetCharacterPitch( 0.3f );

		AudioController.instance.SetCoinCollectingPitch( 0.7f );

		AudioController.instance.SetGameplaySawSourcePitch( 0.7f );
		
	}
	
	void SetDefaultTimeScale(){

		float targetTimeScale = 1;

		AbstractPlayableCharacter.instance.TimeScale = targetTimeScale;

		GameplayData.instance.SetGameSpeed( targetTimeScale );
		
		Time.timeScale = targetTimeScale;
		
		Time.fixedDeltaTime = 0.02f;

		AudioController.instance.SetGameplayAmbientPitch( 1 );
		
		AudioController.instance.SetGameplayAmbientVolume( 1 );

		AudioController.instance.SetCharacterPitch( 1 );

		AudioController.instance.SetCoinCollectingPitch( 1 );

		AudioController.instance.SetGameplaySawSourcePitch( 1 );
		
	}

	public void UnwarpWarpedTime(){
		
		// Game speed below 1 means a warp has been applied. At normal speed nothing is stopped or
		// reset.
		if(GameplayData.instance.GetGameSpeed() < 1){
			
			if(slowmo_enumerator != null){
				
				StopCoroutine (slowmo_enumerator);
				
			}
			
			SetDefaultTimeScale();
			
		}
		
	}

	/// <summary>
	/// Unlike UnwarpWarpedTime, this always stops the warp and resets time, whatever the game
	/// speed.
	/// </summary>
	public void UnwarpTimeImmediate(){
		
		if(slowmo_enumerator != null){
			
			StopCoroutine (slowmo_enumerator);
			
		}

		SetDefaultTimeScale();

	}





	public void Level_Start_Endless(){
		GameplayData.instance.ResetValues();
		ActivateCharacter();
		
	}

	public void Level_Start_Passable(){
		
		GameplayData.instance.isHeroAlive = true;

		// Clears any debrief message object left from a finished run.
		DestroyPassableDebriefingMessage();
		
	}
	
	void DestroyPassableDebriefingMessage(){
		
		if(PassableDebriefingMessage.instance != null){

			Destroy (PassableDebriefingMessage.instance.gameObject);
			
			Debug.Log ("Destroying Passable Debriefing Message object");
			
		}
		
	}

	public void HeroPassive(){
		// The hero is flagged dead first so that jump and rotation calls stop working. Then the
		// character, if present, is made immortal.
		GameplayData.instance.isHeroAlive = false;
		if(AbstractPlayableCharacter.instance != null){
			AbstractPlayableCharacter.instance.MakeImmortal();
		}
	}

	public void FireConfetty(){
		
		FinishTrigger.instance.Confetti();
		
	}
}
