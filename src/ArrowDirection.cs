/*
 * Turns this object every frame to face Pick1 while Gameplay.inside is false and Drop1 while it is
 * true.
 */
using UnityEngine;

public class ArrowDirection : MonoBehaviour {

	GameObject PickStopObj,DropStopObj;

	/// <summary>
	/// Cached in Start, so Update does not search by name each frame.
	/// </summary>
	Transform PickStop,DropStop;
	// Use this for initialization
	void Start () {
		PickStopObj = GameObject.Find ("Pick1");
		DropStopObj = GameObject.Find ("Drop1");

		PickStop = PickStopObj.GetComponent<Transform> ();
		DropStop = DropStopObj.GetComponent<Transform> ();
	}
	
	// Update is called once per frame
	void Update () {
		if (Gameplay.inside == false) {
			transform.LookAt (PickStop);
		}
		if (Gameplay.inside==true)
		{
			transform.LookAt (DropStop);
		}
	}
}
