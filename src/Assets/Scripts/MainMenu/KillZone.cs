/*
 * Moves the root of anything entering this trigger to the level spawn point's position.
 */
using UnityEngine;

public class KillZone : MonoBehaviour {

    public Transform levelSpawnPoint;

	private void OnTriggerEnter(Collider other)
    {
        Debug.Log("ResetPlayer");
        other.transform.root.position = levelSpawnPoint.transform.position;
    }//End of OnTriggerEnter()
}
