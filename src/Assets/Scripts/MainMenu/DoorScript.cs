/*
 * Plays the opening animations on both halves of a door once, when a player standing inside its
 * trigger presses their own Use button. A player is recognized by a FlashingButtons component on
 * the entering collider's root object, and entering the trigger can also flash that player's next
 * button prompt. Any collider that leaves the trigger clears the stored player, so the button is
 * only read while someone is inside.
 */
using UnityEngine;

public class DoorScript : MonoBehaviour {
    public AnimationClip DoorAnimationRight;
    public AnimationClip DoorAnimationLeft;

	private bool doorOpened;
    private GameObject RightDoor;
    private GameObject LeftDoor;
    private GameObject PlayerInDoor;
	// Use this for initialization
	void Start () {

        // Child order matters: the first child is the left half and the second is the right, so
        // the door needs at least two children.
        LeftDoor = gameObject.transform.GetChild(0).gameObject;
        RightDoor = gameObject.transform.GetChild(1).gameObject;
		doorOpened = false;
	}
	
	// Update is called once per frame
	void Update () 
	{
        if(PlayerInDoor != null)
        {
            // The input name is "Use" plus the player root's name, so each player has their own
            // button; doorOpened stops the animations from replaying.
            if (Input.GetButtonDown("Use" + PlayerInDoor.name) && doorOpened == false)
            {
                Debug.Log("Use");
                RightDoor.GetComponent<Animation>().Play(DoorAnimationRight.name);
                LeftDoor.GetComponent<Animation>().Play(DoorAnimationLeft.name);
                doorOpened = true;

            }
        
        }
	}
    void OnTriggerEnter(Collider other)
    {
        if(other.transform.root.GetComponent<FlashingButtons>())
        {
            PlayerInDoor = other.transform.root.gameObject;
            Debug.Log("FlashButtons");
            FlashingButtons flashingButtons = other.transform.root.GetComponent<FlashingButtons>();
            // The B prompt is flashed only after A and X have flashed and B has not.
            if (flashingButtons.flashedA && flashingButtons.flashedX&& flashingButtons.flashedB == false)
            {
                Debug.Log("FlashB");
                flashingButtons.Flash();
            }
        }
    }
    void OnTriggerExit(Collider other)
    {
        PlayerInDoor = null;
    }
}
