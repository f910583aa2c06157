/*
 * Keeps one scene-surviving list of character store kits; the first instance to wake becomes
 * Instance, and later copies destroy their whole object at once.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Characters
{
    public class Storage : MonoBehaviour
    {
        private static Storage _instance;
        public static Storage Instance
        {
            get { return _instance; }
        }

        /// <summary>
        /// Filled in the editor; CharactersList reads it in its Awake, so Storage must already be
        /// awake then.
        /// </summary>
        public List<CharactersStoreKit> characters;

        void Awake()
        {
            if (_instance == null)
            {
                _instance = this;
                DontDestroyOnLoad(gameObject);
            }
            else
            {
                DestroyImmediate(gameObject);
            }
        }
    }
}
