/*
 * Fills a UI Text and/or a TextMesh from the localizedText entry matching the device's region
 * language, at Start and also while editing when debugInEditor is on. A matching entry can also
 * set the object's uniform scale, mirrored on x if requested, and its font. postprocess is invoked
 * after each component that exists has been filled. The Editor_ helpers find the text component,
 * rebuild the entry list and copy the current scale into the entries.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class TextBasedOnRegion : MonoBehaviour
{
    public UnityEvent postprocess;
    public CylaLin.RegionLanguage editorLanguage;
    public Text text;
    public TextMesh textmesh;
    public bool mirrirByHorizontal;
    public LocalizedText[] localizedText;

    public bool debugInEditor;
    /// <summary>
    /// Token that entries use for line breaks; every occurrence is replaced, including inside
    /// longer words.
    /// </summary>
    string newlineCode = "newline";

    void Start()
    {
        this.Initialize();
    }

    /// <summary>
    /// OnValidate runs in the editor when inspector values change, so this previews the detected
    /// language's text without entering play mode.
    /// </summary>
    private void OnValidate()
    {
        if (this.debugInEditor)
        {
            this.Initialize();
        }
    }

    /// <summary>
    /// The two assignments are independent: with both components set, both are filled and
    /// postprocess runs twice.
    /// </summary>
    private void Initialize()
    {
        this.AssignText(CylaLin.Region.GetRegionLanguage());
        this.AssignTextMesh(CylaLin.Region.GetRegionLanguage());
    }

    /// <summary>
    /// Назначение текста (по ходу 2DUI)
    /// </summary>
    void AssignText(CylaLin.RegionLanguage _language)
    {
        if (text != null)
        {
            // Every matching entry is applied in order, so with duplicate languages the last
            // entry's text wins; with no match the text keeps its current value.
            foreach (var item in localizedText)
            {
                if (item.language == _language)
                {
                    // The replaced text is written back into the entry, so a token is converted
                    // once and stays converted, including in the inspector after an editor
                    // preview.
                    item.text = item.text.Replace(newlineCode, "\n");
                    text.text = item.text;

                    // A size of zero or less leaves the scale untouched; a positive size is
                    // applied to this object's transform, not to the text component's object.
                    if (item.size > 0)
                    {
                        if (mirrirByHorizontal)
                        {
                            transform.localScale = new Vector3(-item.size, item.size, item.size);
                        }
                        else
                        {
                            transform.localScale = new Vector3(item.size, item.size, item.size);
                        }
                    }

                    if (item.font != null)
                    {
                        text.font = item.font;
                    }
                }
            }

            // Invoked even when no entry matched, so listeners cannot assume the text changed.
            if (postprocess != null)
            {
                postprocess.Invoke();
            }
        }
    }

    /// <summary>
    /// Назначение 3D текста
    /// </summary>
    void AssignTextMesh(CylaLin.RegionLanguage _language)
    {
        if (textmesh != null)
        {
            foreach (var item in localizedText)
            {
                if (item.language == _language)
                {
                    item.text = item.text.Replace(newlineCode, "\n");
                    textmesh.text = item.text;

                    if (item.size > 0)
                    {
                        if (mirrirByHorizontal)
                        {
                            transform.localScale = new Vector3(-item.size, item.size, item.size);
                        }
                        else
                        {
                            transform.localScale = new Vector3(item.size, item.size, item.size);
                        }
                    }

                    if (item.font != null)
                    {
                        textmesh.font = item.font;
                        // A TextMesh draws with its renderer's material, so the material is
                        // switched to the font's own; the text object must carry a MeshRenderer.
                        textmesh.gameObject.GetComponent<MeshRenderer>().material = item.font.material;
                    }
                }
            }

            if (postprocess != null)
            {
                postprocess.Invoke();
            }
        }
    }

    /// <summary>
    /// Assigns the text component first, then replaces the entry list with one entry per language.
    /// </summary>
    public void Editor_Auto()
    {
        this.Editor_AutoAssignTextComponent();
        this.Editor_AutoFillLanguageList();
    }

    void Editor_AutoAssignTextComponent()
    {
        // A Text component takes priority, and the TextMesh is only looked up when none exists.
        Text textUnityString = this.gameObject.GetComponent<Text>();

        if (textUnityString != null)
        {
            this.text = textUnityString;
        }
        else
        {
            TextMesh text3DMesh = this.gameObject.GetComponent<TextMesh>();

            if (text3DMesh != null)
            {
                textmesh = text3DMesh;
            }
        }
    }

    void Editor_AutoFillLanguageList()
    {
        float scale = this.Editor_GetScale();

        // Replaces any existing list, so texts and fonts already entered are lost; the new entries
        // start with null text.
        localizedText = new LocalizedText[10];

        // All ten entries get the object's current x scale as their size, so applying them keeps
        // the object's size unchanged.
        localizedText[0] = new LocalizedText(CylaLin.RegionLanguage.English, scale);
        localizedText[1] = new LocalizedText(CylaLin.RegionLanguage.Russian, scale);
        localizedText[2] = new LocalizedText(CylaLin.RegionLanguage.ChineseTraditional, scale);
        localizedText[3] = new LocalizedText(CylaLin.RegionLanguage.EasyChinese, scale);
        localizedText[4] = new LocalizedText(CylaLin.RegionLanguage.French, scale);
        localizedText[5] = new LocalizedText(CylaLin.RegionLanguage.German, scale);
        localizedText[6] = new LocalizedText(CylaLin.RegionLanguage.Japanese, scale);
        localizedText[7] = new LocalizedText(CylaLin.RegionLanguage.Korean, scale);
        localizedText[8] = new LocalizedText(CylaLin.RegionLanguage.Portugeese, scale);
        localizedText[9] = new LocalizedText(CylaLin.RegionLanguage.Spain, scale);
    }

    /// <summary>
    /// Both branches read the local x scale of this object, so only x is taken even for non-uniform
    /// scales.
    /// </summary>
    float Editor_GetScale()
    {
        RectTransform rectTransform = this.gameObject.GetComponent<RectTransform>();

        if (rectTransform != null)
        {
            return rectTransform.localScale.x;
        }
        else
        {
            return transform.localScale.x;
        }
    }

    public void Editor_ApplyScale()
    {
        // Copies the current x scale into every non-null entry; an empty list is left alone and
        // logs nothing.
        if (this.localizedText.Length > 0)
        {
            float scale = this.Editor_GetScale();

            for (int i = 0; i < localizedText.Length; i++)
            {
                if (localizedText[i] != null)
                {
                    localizedText[i].size = scale;
                }
            }

            Debug.Log($"Scale {scale} applied");
        }


    }
}

[System.Serializable]
public class LocalizedText
{
    public string name;
    public CylaLin.RegionLanguage language;

    public string text;
    public float size;
    public Font font;

    /// <summary>
    /// The language name is used as the entry's name so that inspector entries are labelled by
    /// language.
    /// </summary>
    public LocalizedText(CylaLin.RegionLanguage _language, float _size)
    {
        this.name = _language.ToString();
        this.language = _language;
        this.size = _size;
    }
}
