/*
 * Animates one cube's child graphic, which Start places at startPos at half size. Each Update then
 * eases it toward targetPos and full size, bouncing once arrayManager's cubeArray reports a win.
 * removeCube eases it back toward startPos at 0.75 size and destroys the object a tenth of a
 * second later.
 */
using UnityEngine;

public class cube : MonoBehaviour {

	public Vector3 startPos;
	public Vector3 targetPos;
	Transform cubeGraphicObject;

	float lerpSpeed = 32;

	Vector3 targetScale;

	public float index;

	public int colorNumber;

	public cubeArray cubeArrayScript;

	void Start(){

		cubeGraphicObject = transform.GetChild(0);

		cubeGraphicObject.position=startPos;
		cubeGraphicObject.localScale=new Vector3(0.5f,0.5f,0.5f);

		cubeArrayScript = GameObject.Find("arrayManager").GetComponent<cubeArray>();

		targetScale=new Vector3(1,1,1);

	}

	void Update(){

		Vector3 bounceOffset = Vector3.zero;
		if (cubeArrayScript.won) {
			// Index shifts each cube's bounce phase, and the lift peaks near 0.3 units.
			float bounce = Mathf.Abs(Mathf.Sin((Time.time+index*12)*5))/3.333f;
			bounceOffset = new Vector3(0,bounce,0);
			transform.localScale = new Vector3(1-bounce/50,1-bounce/50,1-bounce/50);
		}

		cubeGraphicObject.position = Vector3.Lerp(cubeGraphicObject.position, targetPos+bounceOffset , Time.deltaTime * lerpSpeed);
		cubeGraphicObject.localScale = Vector3.Lerp(cubeGraphicObject.localScale, targetScale , Time.deltaTime * lerpSpeed);

	}

	public void removeCube(){

		targetPos=startPos;
		targetScale=new Vector3(0.75f,0.75f,0.75f);
		lerpSpeed=12;

		Destroy(gameObject, 0.1f);

	}

}
