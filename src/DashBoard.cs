using UnityEngine;

public class DashBoard : MonoBehaviour {

	// The rickshaw's speed in km/h, as the dashboard shows it.
	public static float digitalSpeedoVelo;

	// Update is called once per frame
	void Update () {
		digitalSpeedoVelo = GetComponent<Rigidbody> ().velocity.magnitude * 3.6f;
	}
}
