/*
 * When any collider enters its trigger, plays the opening animations on both door halves and the
 * light cube scaling clip on this object's children.
 */
using UnityEngine;

public class EndSceneDoor : MonoBehaviour {
    public AnimationClip DoorAnimationRight;
    public AnimationClip DoorAnimationLeft;

    private bool doorOpened;
    private GameObject RightDoor;
    private GameObject LeftDoor;
    private GameObject WhiteCube;
	// Use this for initialization
	void Start () {

        // Relies on child order: left door at index 0, right door at 1, light cube at 2.
        LeftDoor = gameObject.transform.GetChild(0).gameObject;
        RightDoor = gameObject.transform.GetChild(1).gameObject;
        WhiteCube = gameObject.transform.GetChild(2).gameObject;

        doorOpened = false;
	}

    void OnTriggerEnter(Collider other)
    {
        RightDoor.GetComponent<Animation>().Play(DoorAnimationRight.name);
        LeftDoor.GetComponent<Animation>().Play(DoorAnimationLeft.name);
        WhiteCube.GetComponent<Animation>().Play("lightcubeScaleX");
        doorOpened = true;



    }
}
