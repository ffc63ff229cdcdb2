/*
 * Any collider entering this trigger loads the scene at build index 0.
 */
using UnityEngine;

public class EndGameScript : MonoBehaviour {


	// Use this for initialization
	void Start () {
	
	}
	
    void OnTriggerEnter(Collider other)
    {
		Debug.Log(other.gameObject.tag);
        Debug.Log("hello");
        Application.LoadLevel(0);
    }

}
