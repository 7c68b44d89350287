/*
 * Disables the camera assigned in cam once, when the component starts.
 */
using UnityEngine;

public class miss : MonoBehaviour {
	public Camera cam;
	
	void Start () {
		cam.enabled = false;
	}
	
	void Update () {
	}
}
