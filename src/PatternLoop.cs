/*
 * Keeps an endless run going by leapfrogging two pattern objects. Each frame checks whether the
 * player has passed xTrigger. When it has, the trailing pattern moves one offset further along, is
 * reset through Reinitialize, and the current and next references swap. BuildLevel instantiates
 * only next, and it reads the first trigger from current, so current must already be assigned.
 */
using UnityEngine;

public class PatternLoop : MonoBehaviour {

	public Transform patternsPivot;
	public GameObject prefabOfPattern;
	public Vector3 startPoint, patternsOffset;
	public float xTrigger, xTriggerOffset;
	public int index;
	public EndlessPattern current, next;
	EndlessPattern _bufferOfPattern;
	public bool rotate;

	// Use this for initialization
	void Start () {
		BuildLevel();
	}
	
	// Update is called once per frame
	void Update () {
		
		Trigger();

	}

	private void Trigger(){

		if (AbstractPlayableCharacter.instance.Position.x > xTrigger) {
			
			OnTrigger();

		}
		
	}

	void OnTrigger(){

		MoveNextForward();

	}

	void BuildLevel(){

		GameObject gameObject = Instantiate(prefabOfPattern, patternsPivot) as GameObject;

		next = gameObject.GetComponent<EndlessPattern>();
		
		if (rotate) {
			next.gameObject.transform.localEulerAngles = new Vector3 (-90, 0, 0);
		} else {
			next.gameObject.transform.localEulerAngles = new Vector3 (0, 0, 0);
		}

		// Starts one offset back from startPoint, so with index 0 the first move places it exactly
		// at startPoint plus one offset.
		next.gameObject.transform.localPosition = startPoint - patternsOffset;
		
		MoveTriggerToStartPosition();

	}

	void MoveTriggerToStartPosition(){

		xTrigger = current.gameObject.transform.position.x + xTriggerOffset;

	}
	
	void MoveNextForward(){

		// index counts moves. The placement below multiplies by it, so patterns keep stepping
		// forward with no upper bound.
		index ++;
		
		// With startPoint (0,0,0) and patternsOffset (10,0,0), the first move puts the pattern at
		// local x 10 and the second move puts the other pattern at x 20.
		next.gameObject.transform.localPosition = startPoint + patternsOffset * index;

		next.Reinitialize();

		// The trigger is taken from the moved pattern while it is still named next, before the
		// swap makes it current.
		MoveTriggerNextPosition ();
		
		_bufferOfPattern = current;
		current = next;
		next = _bufferOfPattern;
	}
	
	void MoveTriggerNextPosition(){

		xTrigger = next.gameObject.transform.position.x + xTriggerOffset;

	}
	
	void OnDrawGizmos(){

			if(AbstractPlayableCharacter.instance != null){

				Gizmos.color = Color.green;
				Gizmos.DrawWireSphere(new Vector3(xTrigger, AbstractPlayableCharacter.instance.Position.y, AbstractPlayableCharacter.instance.Position.z), 0.5f);

			}
		
	}

}
