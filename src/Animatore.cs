/*
 * Moves this character frame by frame to Enter or exit, depending on Gameplay.inside, while the
 * static move_bool is on. It stops for good at exit and keeps Walkbool and Idlebool opposite.
 * Reaching Enter sets PersonReached and places the model found in Start under RickShaw.
 */
using UnityEngine;

public class Animatore : MonoBehaviour {
	public static bool move_bool = false;


	public Transform Enter;
	public Transform exit;
	public float speed;
	private Animator anim;
	/// <summary>
	/// Static and only ever set to true here. Every instance of this class shares it, so whichever
	/// one reaches Enter first sets it.
	/// </summary>
	public static bool PersonReached;
	private GameObject RickShaw,Person;
	private bool Reach;
	// Use this for initialization
	void Start () {
		anim =GetComponent<Animator>();
		RickShaw = GameObject.Find ("Ape TukTuk");
		Person = GameObject.Find ("Model_Civilian");
	}
	
	// Update is called once per frame
	void Update () {
		if (move_bool && Gameplay.inside == true && Reach == false) {

			float step = speed * Time.deltaTime;
			transform.position = Vector3.MoveTowards (transform.position, Enter.position, step);
			transform.LookAt (Enter);
			anim.SetBool ("Walkbool", true);
			anim.SetBool ("Idlebool", false);

		}
		else if (move_bool && Gameplay.inside == false && Reach == false) {

			float step = speed * Time.deltaTime;
			transform.position = Vector3.MoveTowards (transform.position, exit.position, step);
			transform.LookAt (exit);
			anim.SetBool ("Walkbool", true);
			anim.SetBool ("Idlebool", false);
		}
		else if(Reach==true)
		{
			anim.SetBool ("Idlebool", true);
			anim.SetBool ("Walkbool", false);
		}

		// Example: if exit is 1 unit away and step is 0.05, it is reached after 20 frames. That
		// frame sets Reach, so the else-if branch above holds idle from the next frame on.
		if (transform.position == exit.position) {
			Reach = true;
			anim.SetBool ("Idlebool", true);
			anim.SetBool ("Walkbool", false);
		} 

		if (transform.position == Enter.position) {
			PersonReached= true;
			Person.transform.parent =RickShaw.transform;
			anim.SetBool ("Idlebool", true);
			anim.SetBool ("Walkbool", false);
		}
	}
}
