/*
 * A singleton that persists across scenes, measures frame rate during normal-speed play and steps
 * the quality level between rounds. Update samples FPS in quarter-second windows into a running
 * sum until StopGathering is called. ProcessQuality averages those samples, stores the average for
 * the current level in fpsOfLevel, and moves the level up or down. OnRoundStart resets sampling
 * and refreshes the public qualityLevel.
 */
using UnityEngine;

public class QualityController : MonoBehaviour {
	
	public static QualityController instance;

	public float _totalFps;
	public int _totalValues;

	/// <summary>
	/// Last measured average FPS per quality level, indexed 0 to 5. A value of 0 means the level
	/// hasn't been measured yet.
	/// </summary>
	public float[] fpsOfLevel;

	public int qualityLevel;


	int _frameCount = 0;
	float _dt = 0.0f;
	float _fps = 0.0f;
	float _updateRate;
	
	private bool _isGatheringEnabled;
	
	public void StopGathering(){
		
		_isGatheringEnabled = false;
		
	}
	
	public void ProcessQuality(){
		
		float averageFps = GetAverageFps();
		
		RememberFpsOfCurrentLevel(averageFps);
		
		// Below 52 it tries a step down, above 59 a step up, and from 52 to 59 the level stays.
		if(averageFps < 52){
			
			DecreaseQualityLevel(averageFps);
			
		}else if(averageFps > 59){
			
			IncreaseQualityLevel(averageFps);
			
		}
		
	}
	
	void RememberFpsOfCurrentLevel(float _fps){
		
		fpsOfLevel[QualitySettings.GetQualityLevel()] = _fps;
		
	}
	
	float GetAverageFps(){

		// With no samples this is 0/0, which is NaN. NaN fails both comparisons in ProcessQuality,
		// so the level stays.
		return _totalFps / _totalValues;
	}
	
	float EmulateAverageFps(){
		
		switch(QualitySettings.GetQualityLevel()){
			
		case 0:
			return 48;
			
		case 1:
			return 45;
			
		case 2:
			return 40;
			
		case 3:
			return 35;
			
		case 4:
			return 30;
			
		case 5:
			return 25;
			
		default:
			return _totalFps / _totalValues;
			
		}
		
	}
	
	
	void DecreaseQualityLevel(float _averageFps){
		
		// Levels 0 and 1 never drop here. Level 2 drops only at 45 FPS or lower, so 48 stays and
		// 40 drops to 1. Level 3 and above drop for any average under 52.
		if(QualitySettings.GetQualityLevel() > 1){
			
			if(QualitySettings.GetQualityLevel() < 3 && _averageFps > 45){
				
				return;
				
			}
			
			QualitySettings.DecreaseLevel();
			
		}
		
	}
	
	void IncreaseQualityLevel(float _averageFps){
		
		int currentQuilityLevel = QualitySettings.GetQualityLevel();
		
		// The step up is refused when the next level was measured earlier at under 45 FPS. For
		// example, level 2 with fpsOfLevel[3] = 40 stays. At the last index the check is skipped.
		if (currentQuilityLevel < fpsOfLevel.Length - 1) {
			
			float fpsOfNextLevel = fpsOfLevel[currentQuilityLevel + 1];
			
			if(fpsOfNextLevel != 0 && fpsOfNextLevel < 45){
				
				return;
				
			}
			
		}
		
		QualitySettings.IncreaseLevel();
		
	}
	
	public int GetQualityLevel(){
		
		return QualitySettings.GetQualityLevel();
		
	}
	
	void Awake(){
		
		Singleton ();
		
		InitializeFpsOfLevels ();
		
	}
	
	void Singleton(){
		
		if (QualityController.instance == null) {
			
			QualityController.instance = this;
			
			// Survives scene loads, so fpsOfLevel keeps its measurements across rounds. A
			// duplicate, for example from a reloaded scene, destroys itself at once.
			DontDestroyOnLoad(gameObject);
			
			OnRoundStart ();

		}else{
		
			DestroyImmediate(gameObject);
			
		}
		
	}
	
	public void OnRoundStart(){
		
		ResetValues ();

		SetQualityLabel ();
		
	}

	void ResetValues(){

		_isGatheringEnabled = true;
		
		_totalFps = 0.0f;
		
		_totalValues = 0;
		
		_frameCount = 0;
		
		_dt = 0.0f;
		
		_fps = 0.0f;
		
		// Four samples per second, so each window is 0.25 seconds.
		_updateRate = 4.0f;

	}
	
	void SetQualityLabel(){
		string label = string.Empty;
		
		switch(QualitySettings.GetQualityLevel()){
			
		case 0:
			label = "Fastest";
			break;
			
		case 1:
			label = "Fast";
			break;
			
		case 2:
			label = "Simple";
			break;
			
		case 3:
			label = "Good";
			break;
			
		case 4:
			label = "Beautiful";
			break;
			
		case 5:
			label = "Fantastic";
			break;	
			
		}
		
		qualityLevel = QualitySettings.GetQualityLevel();
		
	}
	
	void InitializeFpsOfLevels(){
		
		fpsOfLevel = new float[6];
		
	}

	void Update () {

		GatherSessionFps();

	}
	
	void GatherSessionFps(){
		
		// Samples only at game speed 1, so slow motion frames are not counted.
		if (_isGatheringEnabled && GameplayData.instance.GetGameSpeed() == 1) {

				_frameCount++;
				
				_dt += Time.deltaTime;
				
				if (_dt > 1.0/_updateRate) { //integrating with updateRate speed (currently 4)
					
					_fps = _frameCount / _dt ;
					
					_frameCount = 0;
					
					// Subtracting one window, instead of zeroing, carries the overshoot into the
					// next window. For example, 16 frames over 0.26 s give about 61.5 FPS and
					// leave 0.01 s.
					_dt -= 1.0f/_updateRate;
					
					
					_totalFps += _fps;
					
					_totalValues += 1;
					
				}
				
		}
		
	}
}
