/*
 * Shows how far the player has travelled along x toward the finish. Start sets the level number
 * label and caches the start and end positions and the x distance between them. Update turns the
 * remaining distance into a 0-to-1 progress value and writes it to the image fill and to a shared
 * float parameter.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelProgressionBar : MonoBehaviour
{
    public Image progressionImage;
    public FloatParameter progressionValue;
    public Text levelNumberLabel;

    private Vector3 _startPosition;
    private Vector3 _endPosition;
    private float _initialDistance = 0;
    private Transform playerTransform;
    // Start is called before the first frame update
    void Start()
    {
        ProcessLevelNumber();
        CacheVariables();
    }

    void ProcessLevelNumber()
    {
        if (LevelSummaryMessage.instance != null)
        {
            int index = CylaLin.LevelsSequence.GetPassableLevelIndex(LevelSummaryMessage.instance.summary);
            levelNumberLabel.text = (index + 1).ToString();
        }
        else
        {
            // Used when no LevelSummaryMessage exists.
            levelNumberLabel.text = "98";
        }
    }

    void CacheVariables()
    {
        if (AbstractPlayableCharacter.instance != null)
        {
            _startPosition = AbstractPlayableCharacter.instance.Position;
            playerTransform = AbstractPlayableCharacter.instance.gameObject.transform;
        }
        if (FinishTrigger.instance != null)
        {
            _endPosition = FinishTrigger.instance.gameObject.transform.position;
        }

        // Only x counts. If the character or the finish trigger is missing, its position stays at
        // the zero vector.
        _initialDistance = _endPosition.x - _startPosition.x;
    }
    // Update is called once per frame
    void Update()
    {
        if (AbstractPlayableCharacter.instance == null)
            return;

        // No update while the character is inactive, so the bar keeps its last value.
        if (!AbstractPlayableCharacter.instance.IsCharacterActive)
            return;
        
        float currentDistance = _endPosition.x - playerTransform.position.x;
        // Example: start x 0, finish x 100, player at 25 gives remaining 75, so 1 - 75/100 = 0.25.
        // Unity clamps fillAmount to 0..1, but progressionValue gets the unclamped value.
        float percentage = 1 - currentDistance / _initialDistance;
        
        progressionImage.fillAmount = percentage;
        
        progressionValue.value = percentage;
    }
    
    void OnDrawGizmos()
    {
        Gizmos.DrawWireSphere(_startPosition, 0.5f);
        Gizmos.DrawWireSphere(_endPosition, 0.5f);
    }
}
