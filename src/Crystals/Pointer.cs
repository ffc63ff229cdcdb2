/*
 * Leads the player through four pad pairs in a fixed order. Each frame the pointer turns toward
 * the first pad of the current pair until both pads in it are activated. It then locks both pads,
 * counts the pair and plays a chime. After the fourth pair it tells the PuzzleManager found in
 * Start, hides itself, shows the power glove, spawns a short-lived orb and plays a zap.
 */
using UnityEngine;

public class Pointer : MonoBehaviour {

	/// <summary>
	/// Each pair array is read only at indices 0 and 1, so it needs at least two pads.
	/// </summary>
	public Pad[] pairOne;
	public Pad[] pairTwo;
	public Pad[] pairThree;
	public Pad[] pairFour;
	public GameObject myPowerGlove;
	
	
	
	//keeps count of all completions for the pad
	internal int completedPairs;

	internal PuzzleManager puzzleManager;

	// Use this for initialization
	void Start () {
		completedPairs = 0;
		puzzleManager = FindObjectOfType<PuzzleManager>();
	}
	
	// Update is called once per frame
	void Update () {

		switch (completedPairs) {
		case 0:
			
			// Using the pointer's own y for the target keeps the rotation level, so it turns only
			// around the vertical axis.
			transform.rotation = Quaternion.LookRotation(new Vector3(pairOne[0].transform.position.x, transform.position.y, pairOne[0].transform.position.z) - transform.position);

			if (pairOne [0].activated && pairOne [1].activated) 
			{
				// Only pad 0's locked flag is checked here, because both pads are always locked
				// together on the next lines.
				if (!pairOne [0].locked) {
					pairOne [0].Lock ();
					pairOne [1].Lock ();
					completedPairs++;

					PlayDing ();

				}
			}
				
		break;
		case 1:
			
			transform.rotation = Quaternion.LookRotation(new Vector3(pairTwo[0].transform.position.x, transform.position.y, pairTwo[0].transform.position.z) - transform.position);

			if (pairTwo [0].activated && pairTwo [1].activated) 
			{
				if (!pairTwo [0].locked) {
					pairTwo [0].Lock ();
					pairTwo [1].Lock ();
					completedPairs++;

					PlayDing ();
				}
			}

		break;
		case 2:
			
			transform.rotation = Quaternion.LookRotation(new Vector3(pairThree[0].transform.position.x, transform.position.y, pairThree[0].transform.position.z) - transform.position);

			if (pairThree [0].activated && pairThree [1].activated) 
			{
				if (!pairThree [0].locked) {
					pairThree [0].Lock ();
					pairThree [1].Lock ();
					completedPairs++;

					PlayDing ();
				}
			}

		break;
		case 3:
			
			transform.rotation = Quaternion.LookRotation(new Vector3(pairFour[0].transform.position.x, transform.position.y, pairFour[0].transform.position.z) - transform.position);
			
			if (pairFour [0].activated && pairFour [1].activated) 
			{
				if (!pairFour [0].locked) {
					pairFour [0].Lock ();
					pairFour [1].Lock ();
					completedPairs++;

					PlayDing ();
				}
			}
				
		break;
		case 4:

			puzzleManager.OctagonPuzzleFinished ();

			//Do a lot of stuff here for finishing the level
			GetComponent<Renderer>().enabled = false;

			myPowerGlove.SetActive(true);

			GameObject tempOrb = (GameObject)Instantiate(Resources.Load<GameObject>("TeleportOrb"), transform.position + new Vector3(0,0.5f,0), transform.rotation);
			Destroy(tempOrb, Item.TIME_FOR_PARTICLE_TO_BE_ACTIVE);

			GetComponent<AudioSource>().PlayOneShot(Resources.Load<AudioClip>("Zap"));

			//End the completed pairs
			completedPairs++;


			break;
		default:
			break;
		}
	}

	internal void PlayDing()
	{
		// The chime needs an AudioSource to play. It pans fully left for PlayerOneWorld, fully
		// right for PlayerTwoWorld, and stays centred for any other parent.
		if (GetComponent<AudioSource>()) {
			if (transform.parent.name.Equals ("PlayerOneWorld")) {
				GetComponent<AudioSource> ().panStereo = -1f;
			} else if (transform.parent.name.Equals ("PlayerTwoWorld")) {
				GetComponent<AudioSource> ().panStereo = 1f;
			} else {
				GetComponent<AudioSource> ().panStereo = 0;
			}

			GetComponent<AudioSource> ().Play ();
		}

	}
}
