using UnityEngine;

public class IsoCharacterControl : MonoBehaviour {

	internal const float jumpCheckTime = 0.1f;

	[TooltipAttribute("How fast the character moves")]
	public float speed;

	[TooltipAttribute("How much force the character jumps with")]
	public float jumpPower;

	[TooltipAttribute("Should be set to the distance from the character pivot point to the ground when they are standing.")]
	public float jumpRaycastDistance;

    [TooltipAttribute("The main player camera")]
    public Camera playerCamera;

    [TooltipAttribute("The player's model")]
    public GameObject playerModel;

	internal bool jumping;
	internal float jumpCheckTimeTimer;

	public Transform levelSpawnPoint;

	public float minHeight;

	public float maxHeight;


    // Use this for initialization
    void Start () {
		jumpCheckTimeTimer = Time.time;
	}
	
	// Update is called once per frame
	void Update () {
		//character respawn
		if (transform.position.y > maxHeight || transform.position.y < minHeight)
			transform.position = levelSpawnPoint.position;
	}
    void FixedUpdate()
    {
        //calculate controls
        Vector3 movementTemp = new Vector3(Input.GetAxisRaw("Horizontal" + gameObject.name), 0, Input.GetAxisRaw("Vertical" + gameObject.name));

        //then we set the model direction
        movementTemp = playerCamera.transform.TransformDirection(movementTemp);

        //after we calculate, we change the y for our gravity thing
        movementTemp.y = 0.0f;

        //then we normalize our movement
        movementTemp = movementTemp.normalized;

        //then if we moved, change our rotation
        if (movementTemp != Vector3.zero)
        {
			playerModel.transform.rotation = Quaternion.LookRotation(movementTemp);
			transform.GetChild(0).GetComponent<Animator>().SetBool("Walking", true);
        }
		else
		{
			transform.GetChild(0).GetComponent<Animator>().SetBool("Walking", false);
		}

		if (jumping) {
			//slow down
			movementTemp = movementTemp/1.5f;
		}

		gameObject.GetComponent<Rigidbody>().MovePosition(gameObject.GetComponent<Rigidbody>().position + movementTemp * speed * Time.deltaTime);

		//now handle jump
		if (jumping) {
			if(Time.time >= jumpCheckTime + jumpCheckTimeTimer)
			{
				if (Physics.Raycast (transform.position, -transform.up, jumpRaycastDistance)) {
					jumping = false;
				}
			}
		}

		if (Input.GetButtonDown ("Jump" + gameObject.name) && !jumping) {
			jumping = true;
			jumpCheckTimeTimer = Time.time;
			gameObject.GetComponent<Rigidbody>().AddRelativeForce(0, jumpPower, 0, ForceMode.VelocityChange);

		}
    }
	
	//for ending anims
	public void SetPlayerToIdle()
	{
		transform.GetChild(0).GetComponent<Animator>().SetBool("Walking", false);
	}
}
