/*
 * Changes the SpriteRenderer's sprite to pressedSprite on press and back to defaultSprite on
 * release.
 */
using UnityEngine;

public class Button3DSwapSprite : Button3D
{
    [Header("Sprites")]
    public Sprite defaultSprite;
    public Sprite pressedSprite;
    public SpriteRenderer spriteRenderer;

    public override void PressingAction()
    {
        spriteRenderer.sprite = pressedSprite;
    }

    public override void ReleasingAction()
    {
        spriteRenderer.sprite = defaultSprite;
    }
}
