/*
 * Makes an object pop into place after a delay: Start records its final scale or position and
 * moves it away, and once the delay has passed Update eases it back by deltaTime×12 of the gap per
 * frame.
 */
using UnityEngine;

public class popUp : MonoBehaviour {
	private float popUpTimer;
	public float popUpDelay;
	
	private Vector3 finalPosition;
	
	public bool scaling;
	public bool tinyScaling;
	private Vector3 finalScale;
	
	public float randomJitter;
	
	public bool verticalOffset;
	
	public bool fromAbove;
	
	// Use this for initialization
	void Start () {
		if (scaling){
			finalScale = transform.localScale;
			transform.localScale = Vector3.zero;
		}
		if (tinyScaling){
			finalScale = transform.localScale;
			transform.localScale /= 1.1f;
		}
		// Objects that scale from zero don't move; all others start 50 units below, or above if
		// fromAbove, and travel into place.
		if (!scaling){
		    finalPosition = transform.position;
		    if (fromAbove){
		        transform.position = finalPosition + new Vector3(0, 50, 0);
		    }else{
		    	transform.position = finalPosition + new Vector3(0, -50, 0);
		    }
		}
		
		// The delay gets a random offset within ±randomJitter, and with verticalOffset 0.1 s more
		// per unit of final height, e.g. y = 20 adds 2 s; finalPosition stays zero for scaling
		// objects, so they get none.
		popUpDelay += Random.Range(-randomJitter, randomJitter);
		
		if (verticalOffset){
			popUpDelay += finalPosition.y/10;
		}
	}
	
	// Update is called once per frame
	void Update () {
		if (popUpTimer < popUpDelay){
			popUpTimer += Time.deltaTime;
		}else{
			if (scaling || tinyScaling){
		        transform.localScale = Vector3.Lerp(transform.localScale, finalScale, Time.deltaTime * 12);
		    }
		    
		    if (!scaling){
		        transform.position = Vector3.Lerp(transform.position, finalPosition, Time.deltaTime * 12);
		    }
		}
	}
}
