/*
 * Chooses a RegionLanguage from the device's system language by matching the name of
 * Application.systemLanguage. Several languages share one result: Belarusian, Ukrainian and
 * Russian all give Russian. The generic Chinese value gives ChineseTraditional. Any language that
 * is not listed falls back to English, so this method never fails.
 */
using UnityEngine;
using System.Runtime.Serialization.Formatters.Binary;
using System.Collections.Generic;

namespace CylaLin
{
    public class Region
    {
        private static Dictionary<string, int> ee;
        public static RegionLanguage GetRegionLanguage()
        {
            string language = Application.systemLanguage.ToString();

            // The match is on the enum's name text, so each case label must spell a SystemLanguage
            // member exactly.
            switch (language)
            {
                case "Belarusian":
                    return RegionLanguage.Russian;
                case "Chinese":
                    return RegionLanguage.ChineseTraditional;
                case "French":
                    return RegionLanguage.French;
                case "German":
                    return RegionLanguage.German;
                case "Japanese":
                    return RegionLanguage.Japanese;
                case "Korean":
                    return RegionLanguage.Korean;
                case "Portuguese":
                    return RegionLanguage.Portugeese;
                case "Russian":
                    return RegionLanguage.Russian;
                case "Spanish":
                    return RegionLanguage.Spain;
                case "Ukrainian":
                    return RegionLanguage.Russian;
                case "ChineseSimplified":
                    return RegionLanguage.EasyChinese;
                case "ChineseTraditional":
                    return RegionLanguage.ChineseTraditional;
                default:
                    return RegionLanguage.English;
            }
        }
    }

}
