/*
 * Builds and runs a paged level-selection menu. Start loads the passable level sequence, groups it
 * into pages of eight, reads each level's saved stars, marks trailing unreached pages as locked,
 * then creates page panels, level items and page icons before it selects a starting page and fades
 * it in. Pages sit side by side under pagesPivot, and switching pages slides that pivot by one
 * page step; only the selected page stays active once the slide ends. isControlEnabled gates the
 * Next, Previous and Close handlers: it is false until OnFadedIn, during each slide and after a
 * close request. Page holds per-page data and its created objects, and forwards selection and
 * fades to its icon and representation.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace LevelsSelectingMenu
{
	public class LevelsMenu : MonoBehaviour {

		[Header("Settings")]
		public float levelItemsSpacing;
		public float pageIconsSpacing;
		public float pageIconsBottomSpacing;
		/// <summary>
		/// Rows per page. GeneratePageList starts a new page after every eight levels, and
		/// PostprocessData treats eight completed items as a fully passed page.
		/// </summary>
		public const int MAX_PAGE_ITEMS = 8;

		public bool debugPagelist;
		public bool debugLockedPages;

		[Header("References")]
		public BoolParameter isArcadeEnabled;
		public Image backgroundImage;
		public Animator animatorComponent;
		public RectTransform pagesPivot;
		public RectTransform iconsPivot;
		public GameObject levelItemPrefab;

		public GameObject pageItemPrefab;
		public GameObject pageIconPrefab;
		public GameObject pageIconLockedPrefab;

		public GameObject buttonNext;
		public GameObject buttonPrevious;

		public Text labelOfStarsStatistics;

		public Color pageColorDefault;
		public Color pageColorLocked;

		private LevelsSelectingMenuDelegate onCloseDelegate;
		private List<Page> pages;

		/// <summary>
		/// Read by the Next, Previous and Close handlers. Only OnFadedIn and the end of a page
		/// slide set it to true.
		/// </summary>
		private bool isControlEnabled;
		/// <summary>
		/// Screen.height / (2 × Screen.width), capped at 1. Page offsets divide by it, so a smaller
		/// ratio spreads the pages further apart.
		/// </summary>
		private float screenAspect = 1f;

		private float pagesSpacing;
		private int starsAchieved;

		private Page selectedPage;
		private int indexOfCurrentPage;

		private int totalStarsAchieved;
		private int totalStarsCount;

		private string levelLabel = string.Empty;

		/// <summary>
		/// Handle of the running background tween, kept so ChangeColor can stop it before it starts
		/// another.
		/// </summary>
		private IEnumerator pageColorCoroutine;

		//-------------
		//REGION: PROPERTIES
		//-------------
		public LevelsSelectingMenuDelegate OnCloseDelegate {
			get
			{
				return onCloseDelegate;
			}
			set 
			{
				onCloseDelegate = value;
			}
		}

		//-------------
		//REGION: METHODS
		//-------------
		void Start () {
			// The order matters here. Spacing must exist before pages are positioned, and lock
			// flags before items and icons are built. Icons and panels must exist before
			// ProcessStartingPage selects a page, and selectedPage must be set before
			// HideUnselectedPages and FadeinElements use it.
			CalculatePagesSpacing ();

			GeneratePageList ();
			PostprocessData ();
			DebugData ();
			DebugLockedPages ();

			CacheLocalizedLabel ();

			BuildPagesRepresentation ();
			BuildPageIcons ();
			ProcessStarsStatistics ();

			ProcessStartingPage ();
			ProcessCurlButtons ();

			HideUnselectedPages ();

			FadeinElements ();
		}

		private void CalculatePagesSpacing()
		{
			pagesSpacing =  800f;
			// Example: a 1080×1920 portrait screen gives 1920/2160 ≈ 0.889, so pages sit 800/0.889
			// = 900 units apart; a 1920×1080 landscape screen gives 0.281, about 2844 units.
			screenAspect = (float)Screen.height / (float)(Screen.width*2);

			if (screenAspect > 1f) {
				screenAspect = 1f;
			}
		}

		private void GeneratePageList()
		{
            // Splits the sequence into pages of MAX_PAGE_ITEMS in order. For example, 19 levels
            // give pages of 8, 8 and 3 levels, named "Page 1" to "Page 3". A first page is created
            // even when the sequence is empty.
            LevelSummary[] data = CylaLin.LevelsSequence.GetPassableLevelsSequence();
			int counter = 0;
			int pageCounter = 1;

            // Each level is worth three stars, so 19 levels give a total of 57.
            totalStarsCount = data.Length * 3;

			Page _page = new Page ();
			_page.Name = pageCounter.ToString ();

			pages = new List<Page> ();
			pages.Add (_page);

            for (int i=0; i < data.Length; i++) {
				if (counter >= MAX_PAGE_ITEMS) {
					pageCounter++;
					counter = 0;

					Page _localPage = new Page();
					_localPage.Name = pageCounter.ToString();  

					pages.Add(_localPage);

					_page = _localPage;
				}
					
				Item item = new Item ();
				item.Summary = data [i];

				//Ищем статистику по очкам
				//
				AdventureLevelSerializableData serializableData = AdventureLevelSerializableData.Load (item.Summary.filename);
				// A level with no saved data keeps its default star count and does not count as
				// completed.
				if (serializableData != null) {
					item.StarsAchieved = serializableData.starsAchieved;

					if (serializableData.starsAchieved > 0) {
						totalStarsAchieved += serializableData.starsAchieved;

						// This counts levels with at least one star, not stars; PostprocessData
						// compares the count with MAX_PAGE_ITEMS.
						_page.ItemsCompletedCount++;
					}
				}


				_page.items.Add (item);

				counter++;
			}

		}

		//Определяем заблокированные страницы
		//
		private void PostprocessData()
		{
			// Walks back from the last page and locks each page that has no completed levels. It
			// stops at a page with completions, or when the page before is fully completed or has
			// its last level passed; page 0 is never locked. Example: counts [8, 3, 0, 0], with
			// page 1's last level unstarred, lock pages 3 and 2 and stop at page 1.
			for( int i=pages.Count-1; i>=1; i--)
			{
				if( pages[i].ItemsCompletedCount == 0)
				{
					if( i-1 >= 0 &&  pages[i-1] != null)
					{
						if( pages[i-1].ItemsCompletedCount == MAX_PAGE_ITEMS)
						{
							break;
						}
						else if( pages[i-1].IsLastItemPassed())
						{
							break;
						}
					}

					pages[i].IsLocked = true;		
				}
				else
				{
					break;
				}
			}
		}

		private void DebugData()
		{
			if (debugPagelist) {
				for (int i = 0; i < pages.Count; i++) {
					Debug.Log ("------- PAGE " + i.ToString () + " -------------- " + pages [i].ItemsCompletedCount.ToString ());

					foreach (Item item in pages[i].items)
					{
						Debug.Log (item.Summary.sceneName);
					}

				}
			}
		}

		private void DebugLockedPages()
		{
			if (debugLockedPages) {
				foreach (Page _page in pages) {
					string ret = _page.Name;

					if( ! _page.IsLocked)
					{
						ret += " is Unlocked";
					}

					Debug.Log( ret);
				}
			}
		}

		private void CacheLocalizedLabel()
		{
			// Cached once with a trailing space, so each item caption is the label followed by its
			// number.
			levelLabel = ItemLocalizedLabel.GetLabel ();
			levelLabel += " ";
		}
	
		/// <summary>
		/// Creates one panel per page, each one page step to the right of the last under
		/// pagesPivot. Level items are numbered across pages, so the first item of the second page
		/// is number 9.
		/// </summary>
		private void BuildPagesRepresentation()
		{
			int counter = 0;
			int levelNumber = 1;

			foreach (Page page in pages) {
				GameObject item = Instantiate<GameObject> (pageItemPrefab);

				item.name = page.Name;

				PageRepresentation itemComponent = item.GetComponent<PageRepresentation> ();
				RectTransform itemRect = item.GetComponent<RectTransform> ();

				page.PageGameObject = item;
				page.Representation = itemComponent;

				// The page's position in the list selects its title row in
				// PageRepresentation.labelsScheme.
				page.Representation.InitializeLabel(counter);

				itemRect.SetParent (pagesPivot);
				itemRect.anchoredPosition = new Vector2 (pagesSpacing / screenAspect * counter, 0);

				counter++;

				//Добавляем иконки
				//
				int counter2 = 0;

				float levelItemYSpacing = levelItemsSpacing;
				// Offsetting by 3.5 steps centres eight rows on y = -60; with spacing 100 the rows
				// run from 290 down to -410.
				float startHeight = levelItemYSpacing * 3.5f - 60;

				foreach (Item _item in page.items) {
					GameObject localItem = Instantiate<GameObject> (levelItemPrefab);
					RectTransform localItemRect = localItem.GetComponent<RectTransform> ();

					localItemRect.SetParent (itemRect);
					localItemRect.anchoredPosition = new Vector2(0, startHeight - levelItemYSpacing * counter2);

					ItemRepresentation local = localItem.GetComponent<ItemRepresentation>();

					// Items on a locked page are configured as locked.
					local.Configure (levelLabel+levelNumber.ToString(), _item.StarsAchieved, page.IsLocked);

					_item.Representation = local;

					counter2++;
					levelNumber++;
				}

				// Resets whatever scale reparenting left, so the panel keeps unit scale under the
				// pivot.
				itemRect.localScale = new Vector3(1, 1, 1);
			}

		}

		private void BuildPageIcons()
		{
			float startY = iconsPivot.anchoredPosition.y;

			//Количество активных пейч без первой (она типа скрыта)
			//
			int activePages = pages.Count-1;

			// Centres the icon row on the pivot. With three pages and spacing 50, the width is 100
			// and the icons sit at -50, 0 and 50.
			float width = pageIconsSpacing * activePages;
			float startPositionX = - (width / 2);

			int counter = 0;

			foreach( Page  _page in pages)
			{
				GameObject _prefab = pageIconPrefab;

				if (_page.IsLocked) {
					_prefab = pageIconLockedPrefab;
				}

				GameObject _icon = Instantiate<GameObject> (_prefab);
				RectTransform _iconTransform = _icon.GetComponent<RectTransform> ();

				_iconTransform.SetParent (iconsPivot);

				_iconTransform.localScale = new Vector3(1,1,1);

				_iconTransform.anchoredPosition = new Vector2 (startPositionX + (pageIconsSpacing * counter), 0);

				// Page.Select and Deselect later toggle this component.
				_page.icon = _icon.GetComponent<PageIcon>();

				counter++;
			}
		}

		private void ProcessStarsStatistics()
		{
			labelOfStarsStatistics.text = totalStarsAchieved.ToString() + "/" + totalStarsCount.ToString ();
		}

		private void FadeinElements()
		{
			selectedPage.FadeInLabel ();
			selectedPage.FadeInItems ();
		}

		private void FadeOutElements()
		{
			selectedPage.FadeOutLabel ();
			selectedPage.FadeOutItems ();
		}

		private void ProcessStartingPage()
		{
			int index = 0;

			//Сдвигаем указатель на первую непройденную страницу
			//
			for (int i = 0; i < pages.Count; i++) {
				// Keeps the last page that has any completed level, so the menu opens at the
				// furthest page with progress. With no progress it stays on page 0.
				if (pages [i].ItemsCompletedCount > 0) {
					index = i;
				}
			}

			indexOfCurrentPage = index;

			ProcessPagesSelecting ();

			// Jumps straight to the page without sliding.
			GoToPage (indexOfCurrentPage);
		}

		/// <summary>
		/// Moves the selection to indexOfCurrentPage: swaps the icon state, starts the background
		/// tween and activates the new panel so it shows during the slide. The old panel stays
		/// active until the slide ends.
		/// </summary>
		private void ProcessPagesSelecting()
		{
			if (selectedPage != null) {
				selectedPage.Deselect ();
			}

			selectedPage = pages [indexOfCurrentPage];
			selectedPage.Select ();

			ChangeBackgroundColor (selectedPage);
			ShowSelectedPage ();
		}

		private void ChangeBackgroundColor(Page _currentPage)
		{
			if (_currentPage.IsLocked) {
				ChangeColor (pageColorLocked);
			} else {
				ChangeColor (pageColorDefault);
			}
		}

		private void ChangeColor(Color _targetColor)
		{
			if (pageColorCoroutine != null) {
				StopCoroutine (pageColorCoroutine);
			}

			pageColorCoroutine = CoroutineChangeBackgroundColor (_targetColor);
			StartCoroutine (pageColorCoroutine);
		}

		/// <summary>
		/// Each frame moves the colour 10% of the remaining way to the target; a channel going from
		/// 0 to 1 reads 0.1, then 0.19, then 0.271.
		/// </summary>
		private IEnumerator CoroutineChangeBackgroundColor(Color _targetColor)
		{
			Color _color = backgroundImage.color;

			while (_color != _targetColor) {
				backgroundImage.color = Color.Lerp (backgroundImage.color, _targetColor, 0.1f);
				yield return null;
			}

			yield return null;
		}

		//-------------
		//REGION: CONTRROLS
		//-------------
		public void OnNextButton()
		{
			if (isControlEnabled) {
				// The index is advanced before selecting, so ProcessPagesSelecting and the slide
				// both use the new page.
				if (indexOfCurrentPage < pages.Count - 1) {
					PlayButtonSound ();

					indexOfCurrentPage++;
					ProcessPagesSelecting ();

					StartCoroutine (CoroutineSwitchPage ());
				}
			}
		}

		public void OnPreviousButton()
		{
			if (isControlEnabled) {
				if (indexOfCurrentPage > 0) {
					PlayButtonSound ();

					indexOfCurrentPage--;
					ProcessPagesSelecting ();
					StartCoroutine (CoroutineSwitchPage ());
				}
			}
		}

		public void OnCloseButton()
		{
			if (isControlEnabled) {
				PlayButtonSound ();
				// Cleared first, so further clicks are ignored while a transition or the hide
				// animation runs.
				isControlEnabled = false;

                // Arcade mode. In Endless, a dead hero resets the initializer and returns to the
                // arcade scene, while a living hero just hides the menu. In Passable, the summary
                // messages are rebuilt before returning.
                if (isArcadeEnabled.value)
                {
					switch(CylaLin.Handles.instance.gamemode)
					{
						case GameMode.Endless:
							if(! GameplayData.instance.isHeroAlive)
							{
								ProcessMonoInitializator();
								LoadArcadeScene();
							}
							else
							{
								AnimatedDestroy();
								Debug.Log("OnCloseButton");
							}

							break;
						case GameMode.Passable:

							ProcessSummaryMessages();
							ProcessMonoInitializator();
							LoadArcadeScene();
							break;
					}
                }
                //Для Адвенчур мода
                //
                else
                {
					// Adventure mode: the adventure menu transition runs only while a
					// FinishTrigger instance exists; otherwise the menu just hides.
					if (ShouldGoToAdventureMenu()) {
						LoadAdventureScene ();
					} else {
						AnimatedDestroy ();
					}
                } 
			}
		}


		private bool ShouldGoToAdventureMenu()
		{
			if( FinishTrigger.instance != null)
			{
				return true;
			}

			return false;
		}

		private void AnimatedDestroy()
		{
			// The hide trigger and the fade-out start together; OnFadedOut finishes the close.
			isControlEnabled = false;
			animatorComponent.SetTrigger ("hide");
			FadeOutElements();
		}

		private void ProcessSummaryMessages()
		{
			// Replaces any existing game-mode and level-summary messages with an Endless one,
			// built from the first level of the endless sequence.
			if (GameModeMessage.instance != null) {
				GameModeMessage.instance.DestroyMessage ();
			}

			GameModeMessage.Create (GameMode.Endless);

			if (LevelSummaryMessage.instance != null) {
				LevelSummaryMessage.instance.DeleteInstance ();
			}

			// Genetate message
			//
			LevelSummary[] summary = CylaLin.LevelsSequence.GetEndlessLevelsSequence();
			LevelSummary _summary = summary [0];

			LevelSummaryMessage.GenerateLevelSummaryMessage (_summary);
		}

		private void ProcessMonoInitializator()
		{
			if (MonoInitializator.instance != null) {
				// Marks the initializer so the next scene starts as new; skipped when no instance
				// exists.
				MonoInitializator.instance.statement = MonoEnumState.NextAsNew;
			}
		}

		private void LoadArcadeScene()
		{
			Modules.instance.InstantiateTransitionBackToArcade ();
		}

		private void LoadAdventureScene()
		{
			Modules.instance.InstantiateTransitionBackToAdventure();
		}

		public void OnFadedOut()
		{
			// Calls the close delegate if one is set, then destroys the whole menu object.
			if (onCloseDelegate != null) {
				onCloseDelegate ();
			}

			Destroy (gameObject);
		}

		//Разрешена отрисовка меню
		//
		public void OnFadedIn()
		{
			isControlEnabled = true;
		}

		//-------------
		//REGION: ANIMATIONS
		//-------------
		IEnumerator CoroutineSwitchPage()
		{
			// Locks input and updates the arrow buttons first, so the target page's arrows are
			// already right during the slide.
			isControlEnabled = false;

			ProcessCurlButtons ();
             
			Vector2 pivotPosition = pagesPivot.anchoredPosition;
			Vector2 targetPosition = GetPagePosition ();

			//Путь движения
			//
			Vector2 path = targetPosition - pivotPosition;

			float _t = 0;
		
			while (_t < 1f) {
				// t advances five units per second, so a slide takes about 0.2 s (12 frames at 60
				// fps). Clamping t to 1 lands the pivot exactly on the target.
				_t += Time.deltaTime * 5f;

				if (_t > 1f) {
					_t = 1;
				}

				pagesPivot.anchoredPosition = pivotPosition + path * _t;

				yield return null;
			}

			HideUnselectedPages (); //Скрываем невыбранные страницы
			isControlEnabled = true;

			yield return null;
		}

		private void HideUnselectedPages()
		{
			foreach (Page _page in pages) {
				if (_page != selectedPage) {
					_page.PageGameObject.SetActive (false);
				}
			}
		}

		private void ShowSelectedPage()
		{
			selectedPage.PageGameObject.SetActive (true);
		}

		private void ProcessCurlButtons()
		{
			// Hides Previous on the first page and Next on the last page, and re-activates each
			// only when it is inactive.
			if (indexOfCurrentPage < 1) {
				buttonPrevious.SetActive (false);
			} 
			else if( indexOfCurrentPage > 0 && ! buttonPrevious.activeInHierarchy)
			{
				buttonPrevious.SetActive (true);
			}

			if (indexOfCurrentPage >= pages.Count - 1) {
				buttonNext.SetActive (false);
			} 
			else if ( indexOfCurrentPage < pages.Count - 1 && ! buttonNext.activeInHierarchy) 
			{
				buttonNext.SetActive (true);
			}
		}

		private void GoToPage(int _index)
		{
			// Snaps the pivot to the offset of indexOfCurrentPage.
			pagesPivot.anchoredPosition = GetPagePosition();
		}

		private Vector2 GetPagePosition()
		{
			// A negative page offset puts the selected panel at the pivot origin; page 2 with a
			// 900-unit step gives x = -1800. The y value is fixed at 27.
			float _value = - (pagesSpacing / screenAspect * indexOfCurrentPage);

			return new Vector2 (_value, 27);
		}

		//-------------
		//REGION: SOUND
		//-------------
		private void PlayButtonSound()
		{
			// Plays the click only when an AudioController instance exists.
			if (AudioController.instance != null) {
				AudioController.instance.PlayUIButtonClick ();
			}
		}
	}

	//-------------
	//REGION: DATA STRUCTURES
	//-------------
	public class Page
	{
		/// <summary>
		/// Levels in display order; BuildPagesRepresentation creates one item object per entry.
		/// </summary>
		public List<Item> items;
		public PageIcon icon;

		private string name;
		public string Name
		{
			get
			{
				return name;
			}
			set
			{
				// Stores the value with a "Page " prefix, so setting "2" yields "Page 2".
				name = "Page " + value;
			}
		}

		private bool isLocked;
		public bool IsLocked
		{
			get
			{
				return isLocked;
			}
			set
			{
				isLocked = value;
			}
		}

		private int itemsCompletedCount;
		public int ItemsCompletedCount
		{
			get
			{
				return itemsCompletedCount;
			}
			set
			{
				itemsCompletedCount = value;
			}
		}

		private GameObject pageGameObject;
		public GameObject PageGameObject
		{
			get
			{
				return pageGameObject;
			}
			set
			{
				pageGameObject = value;
			}
		}

		private bool isSelected;
		private PageRepresentation representation;

		//-------------
		//REGION: CONSTRUCTOR
		//-------------
		public Page()
		{
			items = new List<Item> ();

			ItemsCompletedCount = 0;
			Name = string.Empty;
			IsLocked = false;
			isSelected = false;
		}

		//-------------
		//REGION: METHODS
		//-------------
		public void FadeInItems()
		{
			// Staggers the fade-ins, passing 0.1, 0.15, 0.2 and so on to successive items.
			// Fade-outs start from 0 with the same 0.05 step.
			float _deltaTime = 0.1f;

			foreach (Item _item in items) {
				_item.Representation.Fadein (_deltaTime);

				_deltaTime += 0.05f;
			}
		}

		public void FadeInLabel()
		{
			representation.FadeInLabel ();
		}

		public void FadeOutItems()
		{
			float _deltaTime = 0f;

			foreach (Item _item in items) {
				_item.Representation.FadeOut (_deltaTime);

				_deltaTime += 0.05f;
			}
		}

		public void FadeOutLabel()
		{
			representation.FadeOutLabel ();
		}

		/// <summary>
		/// Reads only the last item, so the page must hold at least one item.
		/// </summary>
		public bool IsLastItemPassed()
		{
			if (items [items.Count - 1].StarsAchieved > 0)
				return true;
			else
				return false;
		}
			
		public PageRepresentation Representation
		{
			get
			{
				return representation;
			}
			set
			{
				representation = value;
			}
		}
			
		/// <summary>
		/// isSelected makes repeated Select or Deselect calls touch the icon only when the state
		/// actually changes.
		/// </summary>
		public void Select()
		{
			if (! isSelected) {
				icon.Select ();

				isSelected = true;
			}
		}

		public void Deselect()
		{
			if (isSelected) {
				icon.Deselect ();

				isSelected = false;
			}
		}
	}

}
