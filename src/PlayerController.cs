using UnityEngine;

public class PlayerController : MonoBehaviour {
	
	// LevelManager sends "Die" to the object tagged Player when health reaches 0.
	void Die () {
		enabled = false;
	}
}
