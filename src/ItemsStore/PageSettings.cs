/*
 * Inspector-editable settings for one store page: the factory for its items and two item counts.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace ItemsStore
{
    [Serializable]
    public class PageSettings
    {
        public PageItemFactory factory;
        public IntParameter horizontalItems;
        public IntParameter verticalItems;
    }
}
