/*
 * Tester spawns a menu prefab on Space and destroys the latest copy on D; temp holds only that
 * copy. PageRepresentation titles one page panel and animates its label. InitializeLabel uses the
 * page index to pick a localized difficulty title and an optional number, and the fade coroutines
 * slide the label 400 units vertically.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Tester : MonoBehaviour
{
	public GameObject levelsMenuPrefab;
	public GameObject temp;

	private void Update()
	{
		if (Input.GetKeyDown (KeyCode.Space)) {
			temp = Instantiate<GameObject> (levelsMenuPrefab);
		}

		if (Input.GetKeyDown (KeyCode.D) && temp != null) {
			Destroy (temp);
		}
	}
}

namespace LevelsSelectingMenu
{
	public class PageRepresentation : MonoBehaviour
	{
		public Text label;

		//Ищем лейбл по его индексу
		//
		public int[,] labelsScheme = new int[,]
		{ 
			{ 0, 0},
			{ 1, 0},
			{ 2, 0},

			{ 3, 1},
			{ 3, 2},
			{ 3, 3},

			{ 4, 1},
			{ 4, 2},
			{ 4, 3},
			{ 4, 4},

			{ 5, 1},
			{ 5, 2},
			{ 5, 3},
			{ 5, 4}
		};

		/// <summary>
		/// Row _pageIndex gives a title index and a number, where zero means no number. For
		/// example, page 4 reads {3, 2} and shows labels[3] followed by " 2". The table has 14
		/// rows.
		/// </summary>
		public void InitializeLabel(int _pageIndex)
		{
			int _index = labelsScheme [_pageIndex, 0];
			int _levelNumber = labelsScheme [_pageIndex, 1];

			string _label = PageLabelsLocalized.labels [_index].GetLocalized ();

			if (_levelNumber > 0) {
				_label = _label + " " + _levelNumber.ToString ();
			}

			label.text = _label;
		}

		//Fading In
		//
		public void FadeInLabel()
		{
			StartCoroutine (CoroutineFadeInLabel ());
		}

		IEnumerator CoroutineFadeInLabel()
		{
			RectTransform _labelTransform = label.GetComponent<RectTransform> ();

			Vector2 _initialPosition = _labelTransform.anchoredPosition;
			// The label starts 400 units above its resting place, waits 0.5 s, then falls back as
			// _time drops from 1 to 0 at five units per second.
			Vector2 _shiftedPosition = _initialPosition + new Vector2(0,400);

			Vector2 _path = _shiftedPosition - _initialPosition;

			float _time = 1f;

			_labelTransform.anchoredPosition = _shiftedPosition;

			//Задержка перед анимацией
			//
			yield return new WaitForSeconds (0.5f);

			while (_time > 0f) {

				_time -= Time.deltaTime * 5.0f;

				if (_time < 0f) {
					_time = 0f;
				}

				_labelTransform.anchoredPosition = _initialPosition + _path * _time;

				yield return null;
			}

			yield return null;
		}

		//Fading Out
		//
		public void FadeOutLabel()
		{
			StartCoroutine (CoroutineFadeOutLabel ());
		}

		IEnumerator CoroutineFadeOutLabel()
		{
			RectTransform _labelTransform = label.GetComponent<RectTransform> ();

			Vector2 _initialPosition = _labelTransform.anchoredPosition;
			// Moves the label up 400 units over about 0.2 s and leaves it there.
			Vector2 _shiftedPosition = _initialPosition + new Vector2(0,400);

			Vector2 _path = _shiftedPosition - _initialPosition;

			float _time = 0f;

			while (_time < 1f) {
				_time += Time.deltaTime * 5.0f;

				if (_time > 1f) {
					_time = 1;
				}

				_labelTransform.anchoredPosition = _initialPosition + _path * _time;

				yield return null;
			}

			yield return null;
		}
	}
}
