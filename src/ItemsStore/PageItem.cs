/*
 * Abstract store cell that knows its slot and page, reports picks to the catalogue singleton, and
 * wraps the subclass's select and deselect hooks so each runs once per change of state.
 */
using UnityEngine;
using CylaLin.GameEvents;

namespace ItemsStore
{
    public abstract class PageItem : MonoBehaviour
    {
        public GameEvent onPageItemPicked;
        
        private int _index;
        
        private int _pageIndex;

        private bool _isSelected;

        private bool _isDragging;

        public int Index
        {
            get { return _index; }
            set { _index = value; }
        }

        public int PageIndex
        {
            get { return _pageIndex; }
            set { _pageIndex = value; }
        }

        public abstract void ProvideData(ItemData itemData);

        public void OnDrag()
        {
            _isDragging = true;
        }

        public void ForceSelect()
        {
            Catalogue.Instance.OnItemPicked(_pageIndex, _index, this);
        }

        /// <summary>
        /// A drag sets the flag and the next click only clears it, so releasing a drag over the
        /// cell does not pick it; the pick event fires only on a real click.
        /// </summary>
        public void OnButtonClick()
        {
            if (!_isDragging)
            {
                Catalogue.Instance.OnItemPicked(_pageIndex, _index, this);
                onPageItemPicked.OnEvent();
            }
            else
            {
                _isDragging = false;
            }
        }

        public abstract void UpdateAvailability(int amountOfCoins);

        public abstract void OnSelect();

        public abstract void OnDeselect();

        /// <summary>
        /// The flag guard makes repeated calls harmless: OnSelect runs only on a change from
        /// deselected to selected, and BaseDeselect mirrors this for OnDeselect.
        /// </summary>
        public void BaseSelect()
        {
            if (_isSelected)
                return;

            _isSelected = true;
            OnSelect();
        }

        public void BaseDeselect()
        {
            if (!_isSelected)
                return;

            _isSelected = false;
            OnDeselect();
        }
    }
}
