/*
 * Spins the object about its local z axis by rotationSpeed degrees each frame.
 */
using UnityEngine;

public class RotateMenu : MonoBehaviour {

	public float rotationSpeed;

	void Update () {
		transform.Rotate (new Vector3 (0, 0, rotationSpeed));
	}

}
