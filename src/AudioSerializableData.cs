/*
 * Stores the music and sound-effect switches as one object in a file named by filename under the
 * app's persistent data folder, using the CylaLin serializer.
 */
using UnityEngine;

[System.Serializable]
public class AudioSerializableData{
	public bool isMusicEbabled;
	public bool isSfxEnabled;

	public static string filename = "/audio";

	public static AudioSerializableData Load(){
		return CylaLin.Serializer.Deserialize<AudioSerializableData> (Application.persistentDataPath + filename);
	}
	public static void Save(AudioSerializableData _dataToSave){
		CylaLin.Serializer.Serialize<AudioSerializableData> (_dataToSave, Application.persistentDataPath + filename);
	}
}
