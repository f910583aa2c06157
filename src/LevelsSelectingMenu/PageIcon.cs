/*
 * Switches a page icon between its default and selected child objects, and acts only when the
 * state actually changes.
 */
using UnityEngine;

namespace LevelsSelectingMenu
{
	public class PageIcon : MonoBehaviour
	{
		public GameObject defaultIconObject;
		public GameObject selectedIconObject;

		private bool isSelected;

		public void Select()
		{
			if (!isSelected) {
				isSelected = true;

				defaultIconObject.SetActive (false);
				selectedIconObject.SetActive (true);
			}
		}

		public void Deselect()
		{
			if (isSelected) {
				isSelected = false;

				defaultIconObject.SetActive (true);
				selectedIconObject.SetActive (false);
			}
		}
	}
}
