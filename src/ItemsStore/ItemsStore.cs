/*
 * Starts the store on Start by taking the database's cached items and passing them to the
 * catalogue to build its pages.
 */
using System.Collections.Generic;
using UnityEngine;

namespace ItemsStore
{
    public class ItemsStore : MonoBehaviour
    {
        public Database _database;
        public Catalogue _catalogue;

        void Start()
        {
            List<ItemData> itemList = _database.Cache();
            _catalogue.BuildPages(itemList);
        }
    }
}
