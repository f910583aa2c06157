/*
 * Keeps one instance alive across scene loads that can swap the background sprite and a shaded
 * material texture from paired arrays. A later copy calls OnLoad on the kept instance and then
 * removes itself.
 */
using UnityEngine;

public class ColorSwither : MonoBehaviour
{
	public Material shadedLevelMaterial;
  private SpriteRenderer spriteOfBackground;
  public Sprite[] backgrounds;
  public Texture[] shadedTextures;
	public static ColorSwither instance;
	public int index = 0;
	public int interval;
	private int time = 0;

	private void Awake()
	{
		CreateSingletonInstance();
	}

	private void CreateSingletonInstance()
	{
		if (instance == null)
		{
			instance = this;
			DontDestroyOnLoad(gameObject);
			OnLoad();
			OnFirstLoad();
		}
		else
		{
			instance.OnLoad();
			DestroyImmediate(gameObject);
		}
	}

	public void OnLoad()
	{
	}

	private void OnFirstLoad()
	{
	}

	private void GetBackgroundSpriteRenderer()
	{
		var background = GameObject.Find("BG");
		spriteOfBackground = background.GetComponent<SpriteRenderer>();
	}

	private void ChangeLevelColor()
	{
		AssignMaps();
		EvaluateTimer();
	}

	private void AssignMaps()
	{
    // Both arrays share index, so backgrounds needs at least as many entries as shadedTextures,
    // and index wraps to 0 at shadedTextures.Length.
    spriteOfBackground.sprite = backgrounds[index];
    shadedLevelMaterial.mainTexture = shadedTextures[index];
    index++;
    if (index >= shadedTextures.Length)
    {
      index = 0;
    }
	}

  private void AssignHardcoreMaps()
  {
    spriteOfBackground.sprite = backgrounds[0];
    shadedLevelMaterial.mainTexture = shadedTextures[0];
  }

	private void EvaluateTimer()
	{
		// time counts up and resets after passing interval; for example, an interval of 3 gives 1,
		// 2, 3, 0.
		time++;
		if (time > interval)
		{
			time = 0;
		}
	}
}
