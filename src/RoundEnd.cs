/*
 * Static-instance component that picks a round ending from the score.
 */
using UnityEngine;

public class RoundEnd : MonoBehaviour {

	public static RoundEnd instance;

	public enum End{
		DebriefLite,
		DebriefHighScore,
		DebriefDefault,
		Interstitial,
		Prize
	}

	// Use this for initialization
	void Awake () {

		instance = this;

	}

	public End EndWith(){
	
		// Scores below 5 give DebriefLite and the rest give DebriefDefault. No other End value is
		// returned.
		if(GameplayData.instance.GetScore() < 5){

			return End.DebriefLite;

		}else{

			return End.DebriefDefault;

		}


	}

}
