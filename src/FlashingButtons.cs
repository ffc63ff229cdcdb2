/*
 * Blinks button prompts in a fixed order, A, then X, then B, then Y, one button per Flash call.
 * Flash arms a run by setting startFlash and resetting the counter and timer. Update then swaps
 * the current button between its up and down objects every flashTime seconds. After
 * numberOfTimesToFlash swaps it hides both objects, marks that button done and clears startFlash.
 * Start runs Flash once, so the A prompt blinks first.
 */
using UnityEngine;

public class FlashingButtons : MonoBehaviour {

	internal bool flashedA;
	internal bool flashedB;
	internal bool flashedX;
	internal bool flashedY;

	internal bool startFlash;

	public float flashTime;

	public int numberOfTimesToFlash;

	internal int timesFlashed;
	internal float flashTimeTimer;

	public GameObject aDown;
	
	public GameObject aUp;
	
	public GameObject bDown;

	public GameObject bUp;

	public GameObject xDown;

	public GameObject xUp;

	public GameObject yDown;

	public GameObject yUp;



	// Use this for initialization
	void Start () 
	{
		flashedA = false;
		flashedB = false;
		flashedX = false;
		flashedY = false;
		timesFlashed = 0;
		Flash ();
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Which button blinks comes from the done flags: the branch whose earlier buttons are done
		// and whose own flag is clear runs. Once all four are done no branch matches, so
		// startFlash stays set and Flash ignores later calls.
		if (startFlash) {
			
			//start special flash
			if(flashedA && flashedX && flashedB && !flashedY)
			{
				//manage y down
				if(yUp.activeSelf)
				{
					// A swap is due flashTime seconds after the last one; with flashTime 0.5 and
					// flashTimeTimer 10.0, it happens at the first frame at or after 10.5.
					if(Time.time >= flashTime + flashTimeTimer)
					{
						yUp.SetActive(false);
						yDown.SetActive(true);
						flashTimeTimer = Time.time;
						timesFlashed++;
					}
				}
				else
				{
					if(Time.time >= flashTime + flashTimeTimer)
					{
						yUp.SetActive(true);
						yDown.SetActive(false);
						flashTimeTimer = Time.time;
						timesFlashed++;
					}
				}
				
				// Each swap counts once, so a count of 4 gives down, up, down, up when the up
				// object starts active.
				if(timesFlashed >= numberOfTimesToFlash)
				{
					flashedY = true;
					startFlash = false;
					
					yUp.SetActive(false);
					yDown.SetActive(false);
				}
			}
			else if(flashedA && flashedX && !flashedB && !flashedY)
			{
				//manage b down
				if(bUp.activeSelf)
				{
					if(Time.time >= flashTime + flashTimeTimer)
					{
						bUp.SetActive(false);
						bDown.SetActive(true);
						flashTimeTimer = Time.time;
						timesFlashed++;
					}
				}
				else
				{
					if(Time.time >= flashTime + flashTimeTimer)
					{
						bUp.SetActive(true);
						bDown.SetActive(false);
						flashTimeTimer = Time.time;
						timesFlashed++;
					}
				}
				
				if(timesFlashed >= numberOfTimesToFlash)
				{
					flashedB = true;
					startFlash = false;
					
					bUp.SetActive(false);
					bDown.SetActive(false);
				}
			}
			else if(flashedA && !flashedX && !flashedB && !flashedY)
			{
				//manage x down
				if(xUp.activeSelf)
				{
					if(Time.time >= flashTime + flashTimeTimer)
					{
						xUp.SetActive(false);
						xDown.SetActive(true);
						flashTimeTimer = Time.time;
						timesFlashed++;
					}
				}
				else
				{
					if(Time.time >= flashTime + flashTimeTimer)
					{
						xUp.SetActive(true);
						xDown.SetActive(false);
						flashTimeTimer = Time.time;
						timesFlashed++;
					}
				}
				
				if(timesFlashed >= numberOfTimesToFlash)
				{
					flashedX = true;
					startFlash = false;
					
					xUp.SetActive(false);
					xDown.SetActive(false);
				}
			}
			else if(!flashedA && !flashedX && !flashedB && !flashedY)
			{
				//manage a down
				if(aUp.activeSelf)
				{
					if(Time.time >= flashTime + flashTimeTimer)
					{
						aUp.SetActive(false);
						aDown.SetActive(true);
						flashTimeTimer = Time.time;
						timesFlashed++;
					}
				}
				else
				{
					if(Time.time >= flashTime + flashTimeTimer)
					{
						aUp.SetActive(true);
						aDown.SetActive(false);
						flashTimeTimer = Time.time;
						timesFlashed++;
					}
				}
				
				if(timesFlashed >= numberOfTimesToFlash)
				{
					flashedA = true;
					startFlash = false;
					
					aUp.SetActive(false);
					aDown.SetActive(false);
				}
			}
		}
	}

	/// <summary>
	/// Calls during a run are ignored, so a running count is never reset partway through.
	/// </summary>
	internal void Flash()
	{
		if(!startFlash){
			print ("Flash");

			flashTimeTimer = Time.time;
			startFlash = true;
			timesFlashed = 0;
		}
	}
}
