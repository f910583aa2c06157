/*
 * Slides a content RectTransform horizontally between pages: it jumps or eases to a requested
 * page, or follows the pointer while the left button is held and then settles on a page.
 * Initialize must run before AddPagePosition, since it creates the page list and records the start
 * position. Each page's target is that start position minus the page's offset, and onPageSelected
 * hears each chosen page. Drag and easing run as coroutines that stop each other through the
 * stored enumerators.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace ItemsStore
{
    public class SwipeControl : MonoBehaviour
    {
        public RectTransform parent;
        
        public RectTransform rectTransform;
        
        private Vector2 _initialPosition;
        
        private List<Vector3> _pagePositions;

        /// <summary>
        /// 300 ms: only a release sooner than this after the press can count as a swipe; slower
        /// drags settle on the nearest page instead.
        /// </summary>
        private TimeSpan minGestureTime = new TimeSpan(0, 0, 0, 0, 300);

        private int _currentPageIndex;

        public OnPageSelected onPageSelected;

        /// <summary>
        /// The enumerators are kept so StopCoroutine can halt the exact running instance.
        /// </summary>
        private IEnumerator _ienumeratorCentering;
        
        private IEnumerator _ienumeratorDragging;

        public void Initialize()
        {
            _pagePositions = new List<Vector3>();

            _initialPosition = rectTransform.anchoredPosition;
        }

        public void AddPagePosition(Vector3 pagePosition)
        {
            _pagePositions.Add(pagePosition);
        }

        /// <summary>
        /// Jumps without animation. Example: start (0, 0) and page offset (800, 0) give an anchored
        /// position of (-800, 0), moving that page to where the content began. onPageSelected must
        /// be assigned, since it is invoked without a check.
        /// </summary>
        public void GotoPage(int index)
        {
            _currentPageIndex = index;
            
            Vector2 calculatedPosition = (Vector2)_pagePositions[_currentPageIndex];

            Vector2 newPosition = _initialPosition - calculatedPosition;
            
            rectTransform.anchoredPosition = newPosition;

            onPageSelected(index);
        }

        public void SwipeToPage(int index)
        {
            // Requesting the current page does nothing; otherwise any drag or easing in progress
            // stops first, so two coroutines never move the content at once.
            if (_currentPageIndex != index)
            {
                CancelDraggingCoroutine();
                CancelCenteringCoroutine();
                
                _currentPageIndex = index;
                
                _ienumeratorCentering = CoroutineCentering(_currentPageIndex);
                StartCoroutine(_ienumeratorCentering);
            }
        }

        private void CancelCenteringCoroutine()
        {
            if (_ienumeratorCentering != null)
            {
                StopCoroutine(_ienumeratorCentering);
            }
        }

        private void CancelDraggingCoroutine()
        {
            if (_ienumeratorDragging != null)
            {
                StopCoroutine(_ienumeratorDragging);
            }
        }

        private void Update()
        {
            // Any left-button press on screen starts a drag, not only presses over this content.
            if (Input.GetMouseButtonDown(0))
            {
                _ienumeratorDragging = CoroutineDragging();
                StartCoroutine(_ienumeratorDragging);
            }
        }

        private IEnumerator CoroutineDragging()
        {
            DateTime beginTime = DateTime.Now;
            
            float begin_x = Input.mousePosition.x;
            
            // The offset between content and pointer at press time keeps the content from jumping
            // to the pointer.
            Vector3 offset = GetPointOffset();

            CancelCenteringCoroutine();
            
            //  Until mouse button up - drag
            while (!Input.GetMouseButtonUp(0))
            {
                // Only x follows the pointer; y stays at the start height.
                Vector3 dragPosition = _initialPosition;
                dragPosition.x = GetRelativePointerPosition().x + offset.x;
                rectTransform.anchoredPosition = dragPosition;
                yield return null;
            }
            
            // If mouse button up - check is swipe or not 
            bool isSwiped = false;
            TimeSpan gestureTime = DateTime.Now - beginTime;
            // Example: on a 1080-pixel-wide screen, a 200-pixel move left within 0.2 s gives 200 /
            // 1080 ≈ 0.19, above 0.1, so the index moves to the next page; at either end the index
            // stays put.
            if (gestureTime < minGestureTime)
            {
                float delta_x = Input.mousePosition.x - begin_x;
                float delta_x_norm = Mathf.Abs(delta_x) / Screen.width;
                if (delta_x_norm > 0.1f)
                {
                    //  Swipe
                    isSwiped = true;
                    // A positive delta (dragging right) goes back one page; a negative one goes
                    // forward.
                    if (delta_x > 0)
                    {
                        if (_currentPageIndex > 0)
                        {
                            _currentPageIndex--;
                        }
                    }
                    else
                    {
                        if (_currentPageIndex < _pagePositions.Count - 1)
                        {
                            _currentPageIndex++;
                        }
                    }
                }
            }
            
            if (!isSwiped)
            {
                //  Otherwise find nearest and goto
                _currentPageIndex = IndexOfNearestToCenter(_pagePositions);
            }
            
            _ienumeratorCentering = CoroutineCentering(_currentPageIndex);
            StartCoroutine(_ienumeratorCentering);

            yield return null;
        }

        private Vector3 GetPointOffset()
        {
            Vector3 objPos = rectTransform.anchoredPosition;
            Vector3 pointerPos = GetRelativePointerPosition();
            return objPos - pointerPos;
        }

        private Vector3 GetRelativePointerPosition()
        {
            // The pointer is placed 10 units in front of the main camera, turned into a world
            // point and then into the parent's local space.
            Vector3 pointerPos = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 10);
            Vector3 pointerWorldPos = Camera.main.ScreenToWorldPoint(pointerPos);
            return parent.InverseTransformPoint(pointerWorldPos);
        }

        private IEnumerator CoroutineCentering(int pageIndex)
        {
            // Listeners hear the new page when easing starts, before the content arrives.
            onPageSelected(pageIndex);
            
            Vector2 centerOffset = (Vector2)_pagePositions[pageIndex];

            Vector2 target = _initialPosition - centerOffset;

            bool complete = false;
            while (!complete)
            {
                // Each frame closes a share of the remaining gap equal to deltaTime × 10, about
                // 17% at 60 fps, so motion slows near the target; within 2 units it snaps exactly.
                rectTransform.anchoredPosition = Vector2.Lerp(rectTransform.anchoredPosition, target, Time.deltaTime * 10);
                float dist = Vector2.Distance(rectTransform.anchoredPosition, target);
                if (dist <= 2f)
                {
                    complete = true;
                    rectTransform.anchoredPosition = target;
                }
                yield return null;
            }

            yield return null;
        }

        private int IndexOfNearestToCenter(List<Vector3> positions)
        {
            // Pages are compared against the world point with x 0, the content's world height, and
            // z 0.
            Vector3 parentPos = new Vector3(
                0, 
                rectTransform.TransformPoint(Vector3.zero).y, 
                0);
            
            // Index 0 is the default, so an empty list returns 0, and on equal distances the
            // earlier page wins.
            int index = 0;
            float nearestDistance = 0f;
            for (int i = 0; i < positions.Count; i++)
            {
                Vector3 position = rectTransform.TransformPoint(positions[i]);
                float distance = Vector3.Distance(position, parentPos);

                if (i == 0)
                {
                    nearestDistance = distance;
                    continue;
                }

                if (distance < nearestDistance)
                {
                    nearestDistance = distance;
                    index = i;
                }
            }

            return index;
        }
    }
}
