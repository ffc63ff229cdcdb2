using UnityEngine;

public class LOSChecker : MonoBehaviour {

	// Use this for initialization
	void Start () {

		//the x and y of the collider should match the x and y of the character - we need to figure out how deep the collider should be
		//based on the distance between the character and the pivot
		GameObject characterObject = transform.parent.gameObject;
		transform.LookAt(characterObject.transform);
		BoxCollider thisCollider = GetComponent<BoxCollider>();
		thisCollider.size = new Vector3(thisCollider.size.x, thisCollider.size.y, Vector3.Distance(transform.position, characterObject.transform.position));
		thisCollider.center = new Vector3(0, 0, thisCollider.size.z/2);
	}

	void OnTriggerEnter(Collider other)
	{
		//first check to see if this isn't on a player
		if (other.transform.root.tag != "Player") {
			//then check to make sure this isn't a kill zone
			if (other.tag != "KillZone") {
				//then check to see if there is a fader there, else add one
				if (!other.GetComponent<LOSFader> ()) {
					//but make sure we have a renderer so we don't mess stuff up unnecessarily
					if (other.GetComponent<Renderer> ())
						other.gameObject.AddComponent<LOSFader> ();
				}
				//make sure we found it before trying to fade out
				if (other.GetComponent<LOSFader> ())
					other.GetComponent<LOSFader> ().FadeOut ();
			}
		}
	}

	void OnTriggerExit(Collider other)
	{
		//first check to see if this isn't on a player
		if (other.transform.root.tag != "Player") {
			//then check to make sure this isn't a kill zone
			if (other.tag != "KillZone") {
				//only do stuff if there is a fader
				if (other.GetComponent<LOSFader> ())
					other.GetComponent<LOSFader> ().FadeIn ();
			}
		}
	}
}
