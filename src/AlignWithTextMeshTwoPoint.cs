using UnityEngine;

// Puts two objects on both sides of a centre-anchored TextMesh, according to its text length.
public class AlignWithTextMeshTwoPoint : MonoBehaviour
{
    public TextMesh textMesh;
    public Transform leftTransform;
    public Transform rightTransform;
    public float characterWidth;
    public float offset;

    public void Align()
    {
        float textX = textMesh.transform.localPosition.x;
        float halfWidth = textMesh.text.Length * characterWidth / 2f;

        Vector3 left = leftTransform.localPosition;
        left.x = textX - halfWidth - offset;
        leftTransform.localPosition = left;

        Vector3 right = rightTransform.localPosition;
        right.x = textX + halfWidth + offset;
        rightTransform.localPosition = right;
    }
}
