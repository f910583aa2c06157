/*
 * Static helpers that write an object to a file with BinaryFormatter and read it back, returning
 * the type's default when the file is missing or cannot be read.
 */
using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;

namespace CylaLin
{
    public class Serializer
    {
        public static void Serialize<T>(T dataToSave, string filePath)
        {
            BinaryFormatter formatter = new BinaryFormatter();
            // FileMode.Create replaces any existing file; the finally block closes the stream even
            // when serialization throws, and that exception still reaches the caller.
            FileStream saveFile = File.Open(filePath, FileMode.Create);

            try
            {
                formatter.Serialize(saveFile, dataToSave);
            }
            finally
            {
                saveFile.Close();
            }
        }

        public static T Deserialize<T>(string filePath)
        {            
            if (File.Exists(filePath))
            {
                BinaryFormatter formatter = new BinaryFormatter();
                FileStream saveFile = File.Open(filePath, FileMode.Open);

                bool error = false;
                try
                {
                    T output = (T)formatter.Deserialize(saveFile);                  
                    return output;
                }
                catch (Exception e)
                {
                    // Failures, including a stored object that is not a T, are logged and turned
                    // into a default result instead of being thrown.
                    Debug.Log(e);                  
                    error = true;                 
                }
                finally
                {
                    saveFile.Close();
                }

                if(error)
                {
                    return default;
                }
            }
            return default(T);
        }

        public static bool IsFileExist(string filepath)
        {
            if (File.Exists(filepath))
            {
                return true;
            }
            return false;
        }
    }
}
