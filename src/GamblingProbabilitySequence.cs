/*
 * Holds the percent chances of a new character and a saved index into them. Each new-character win
 * calls Evaluate to move one step down, from 80 toward a floor of 10. GetProbability reads the
 * step back, creating and saving a zeroed record on first use and clamping stored values past the
 * end.
 */
using Gambling;
using CylaLin;
using UnityEngine;

public class GamblingProbabilitySequence
{
    /// <summary>
    /// Percent chance of NewChicken at each step; the index stops at 6, so 10 percent is the
    /// lowest.
    /// </summary>
    public static int[] probabilities = new int[7]{80,60,40,25,20,15,10};
 
}

[System.Serializable]
public class GamblingSerializableProbability
{
    /// <summary>
    /// Starts with a slash because Load and Save append it directly to the persistent data path.
    /// </summary>
    public static string filename = "/gp";

    public int probabilityIndex;

    public GamblingSerializableProbability()
    {
        probabilityIndex = 0;
    }

    public static int GetProbability()
    {
        GamblingSerializableProbability data = Load();

        if(data != null)
        {
            ClampProbabilityIndex(data);
            return data.probabilityIndex;
        }
        else
        {
            GamblingSerializableProbability data2 = new GamblingSerializableProbability();
            Save(data2);
            return data2.probabilityIndex;
        }
    }

    static void ClampProbabilityIndex(GamblingSerializableProbability _data)
    {
        if(_data.probabilityIndex > GamblingProbabilitySequence.probabilities.Length - 1)
        {
            _data.probabilityIndex = GamblingProbabilitySequence.probabilities.Length - 1;
            Save(_data);
        }
    }

    public static void Evaluate()
    {
        GamblingSerializableProbability data = Load();
        if(data == null)
        {
            data = new GamblingSerializableProbability();
        }

        // A saved 6 becomes 7, is clamped back to 6 and saved.
        data.probabilityIndex ++;

        if(data.probabilityIndex > GamblingProbabilitySequence.probabilities.Length - 1)
        {
            data.probabilityIndex = GamblingProbabilitySequence.probabilities.Length - 1;
        }

        Save(data);
    }

    public static GamblingSerializableProbability Load()
    {
        return     Serializer.Deserialize<GamblingSerializableProbability> 
                (Application.persistentDataPath + filename);
    }

    public static void Save(GamblingSerializableProbability _dataToSave)
    {
        Serializer.Serialize<GamblingSerializableProbability> 
               (_dataToSave, Application.persistentDataPath + filename);
    }
}
