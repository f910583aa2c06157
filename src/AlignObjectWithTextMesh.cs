using UnityEngine;

// Puts an object to the right of a centre-anchored TextMesh, after its last character.
public class AlignObjectWithTextMesh : MonoBehaviour
{
    public TextMesh textMesh;
    public Transform objectTransform;
    public float characterWidth;
    public float offset;

    public void Align()
    {
        float halfWidth = textMesh.text.Length * characterWidth / 2f;

        Vector3 position = objectTransform.localPosition;
        position.x = textMesh.transform.localPosition.x + halfWidth + offset;
        objectTransform.localPosition = position;
    }
}
