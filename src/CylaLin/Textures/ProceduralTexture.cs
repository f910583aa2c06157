/*
 * Asset holding a colour list, a texture reference and a size that defaults to 16; OnChanged
 * forwards to GenerateTexture.
 */
using System.Collections.Generic;
using UnityEngine;

namespace CylaLin.Textures
{
    [CreateAssetMenu(fileName = "New Texture", menuName = "CylaLin/Textures/Procedural Texture", order = 0)]
    public class ProceduralTexture : ScriptableObject
    {
        [HideInInspector]
        public List<ColorItem> colors;

        public Texture2D texture;
        public int size = 16;

        private void OnEnable()
        {
            // A new asset, whose list is still null, gets one opaque mid-grey entry named color;
            // an existing list, even an empty one, is left alone.
            if (colors == null)
            {
                colors = new List<ColorItem>();
                ColorItem colorItem = new ColorItem();
                colorItem.name = "color";
                colorItem.color = new Color(0.5f, 0.5f, 0.5f, 1.0f);
                colors.Add(colorItem);
            }            
        }

        public void OnChanged()
        {
            GenerateTexture();
        }

        public void GenerateTexture()
        {
           
        }

        public static void SetTextureImporterFormat(Texture2D texture, bool isReadable)
        {
            
        }

        public void Save()
        {
          
        }

        public static void SaveTextureAsPNG(Texture2D _texture, string _fullPath)
        {
          
        }

        private string GetPath()
        {
            string path = string.Empty;
            return path;
        }
    }

    /// <summary>
    /// This ColorItem is separate from the containers' ColorItem; it belongs to this namespace and
    /// adds a newLine flag hidden from the inspector.
    /// </summary>
    [System.Serializable]
    public class ColorItem
    {
        [HideInInspector]
        [Tooltip("Huy!")]
        public bool newLine;

        public string name;
        public Color color;
    }
}
