/*
 * Each frame, sets the attached Animator's Idlebool true and Walkbool false.
 */
using UnityEngine;

public class MovePlayer : MonoBehaviour {

	Animator anim;

	void Start () {

		anim = GetComponent <Animator>();

		}
	
	void Update () {

		anim.SetBool("Idlebool",true);
		anim.SetBool("Walkbool",false);
		}
}
