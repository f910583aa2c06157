/*
 * Holds the six page difficulty titles, each as one string per supported language, and returns the
 * string for the device's region language. PageLabelsLocalized.labels is a static table indexed by
 * the first column of PageRepresentation.labelsScheme, so its order must match those indices.
 * LocalizedLabel stores the strings positionally through its constructor. GetLocalized switches on
 * Region.GetRegionLanguage and falls back to English for any language not listed.
 */
using UnityEngine;
using CylaLin;

namespace LevelsSelectingMenu
{
	public class PageLabelsLocalized
	{
		/// <summary>
		/// Each entry passes its translations in constructor parameter order: Russian, English,
		/// French, Spanish, German, Chinese, traditional Chinese, Japanese, Korean, Portuguese.
		/// Swapping two arguments shows the wrong language.
		/// </summary>
		public static LocalizedLabel[] labels = new LocalizedLabel[] 
		{
			new LocalizedLabel(
				"ЭЛЕМЕНТАРНЫЕ",
				"BEGINNER",
				"DÉBUTANT",
				"PRINCIPIANTE",
				"ANFÄNGER",
				"初学者",
				"新手",
                "ビギナー",
                "초보",
                "PRINCIPIANTE"),

			new LocalizedLabel(
				"ОЧЕНЬ ЛЕГКИЕ",
				"VERY EASY",
				"TRÈS FACILE",
				"MUY FÁCIL",
				"SEHR EINFACH",
				"非常容易",
				"非常簡單",
                "ベリーイージー",
                "아주 쉬움",
                "MUITO FÁCIL"),

			new LocalizedLabel(
				"ЛЕГКИЕ",
				"EASY",
				"FACILE",
				"FÁCIL",
                "EINFACH",
                "容易",
				"簡單",
                "イージー",
                "쉬움",
                "FÁCIL"),

			new LocalizedLabel(
				"НЕПРОСТЫЕ",
				"MEDIUM",
				"MOYEN",
				"MEDIO",
                "MITTEL",
                "中等",
                "中等",
                "ノーマル",
                "보통",
                "MÉDIO"),

			new LocalizedLabel(
				"СЛОЖНЫЕ",
				"DIFFICULT",
				"DIFFICILE",
				"DIFÍCIL",
				"SCHWER",
				"困难",
                "困難",
                "ハード",
				"어려움",
				"DIFÍCIL"),

			new LocalizedLabel(
				"АДСКИЕ",
                "HELLISH",
                "INFERNAL",
                "INFERNAL",
                "HÖLLISCH",
                "地狱",
                "地獄",
                "インフェルノ",
                "극악",
                "INFERNAL")
		};
	}

	//-------------
	//REGION: DATA STRUCTURES
	//-------------
	public class LocalizedLabel
	{
		private string _rus;
		private string _eng;
		private string _france;
		private string _spain;
		private string _german;
		private string _chinese;
		private string _chineseTr;
		private string _japan;
		private string _korean;
		private string _portugesse;

		//-------------
		//REGION: CONSTRUCTOR
		//-------------
		public LocalizedLabel(string rus, string eng, string france, string spain, string german, string chinese, string chineseTr, string japan, string korean, string portugesse)
		{
			// The arguments are stored without checks and returned exactly as given.
			_rus = rus;
			_eng = eng;
			_france = france;
			_spain = spain;
			_german = german;
			_chinese = chinese;
			_chineseTr = chineseTr;
			_japan = japan;
			_korean = korean;
			_portugesse = portugesse;
		}

		//-------------
		//REGION: METHODS
		//-------------
		public string GetLocalized()
		{
			//Ищем регион и сравниваем его с доступными локализациями
			//
			switch (GetRegion ()) {
                case RegionLanguage.Russian:
                    return _rus;
                case RegionLanguage.English:
                    return _eng;
                case RegionLanguage.French:
                    return _france;
                case RegionLanguage.Spain:
                    return _spain;
                case RegionLanguage.German:
                    return _german;
                case RegionLanguage.EasyChinese:
                    return _chinese;
                case RegionLanguage.ChineseTraditional:
                    return _chineseTr;
                case RegionLanguage.Japanese:
                    return _japan;
                case RegionLanguage.Korean:
                    return _korean;
                case RegionLanguage.Portugeese:
                    return _portugesse;
                // Any other region language gets the English string.
                default:
                    return _eng;
            }
		}

        private RegionLanguage GetRegion()
        {
            // The region is read on every call, so each label built afterwards uses the current
            // language.
            return Region.GetRegionLanguage();
        }
	}
}
