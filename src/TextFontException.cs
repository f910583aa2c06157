/*
 * Swaps a Text component's font at Start according to the region language. Each FontException
 * whose language matches assigns its font, so when several match, the last one in the array wins.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using CylaLin;

public class TextFontException : MonoBehaviour
{
	public Text textComponent;
	public FontException[] exceptions;

	private void Start()
	{
		ProcessExceptions ();
	}

	private void ProcessExceptions()
	{
		//1 - Читаем текущий язык
		//
		RegionLanguage language = GetRegion();

		//2 - Обрабатываем все ранее указанные исключения
		//
		foreach (FontException _exception in exceptions) {
			_exception.Process (textComponent, language);
		}

	}

    private RegionLanguage GetRegion()
    {
        return Region.GetRegionLanguage();
    }
}

[Serializable]
public class FontException
{
	public RegionLanguage language;
	public Font font;

	public void Process(Text _textComponent, RegionLanguage _currentLanguage)
	{
		// Entries that don't match leave the font untouched.
		if (language == _currentLanguage) {
			_textComponent.font = font;
		}
	}
}
