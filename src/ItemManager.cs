using UnityEngine;

public class ItemManager : MonoBehaviour {

	[TooltipAttribute("The player's body - used as a positional reference for items")]
	public Transform playerBody;

	

	[TooltipAttribute("How far away to look for items")]
	public float distanceToCheckForItems;

	[TooltipAttribute("The layers that items can be found on. This should be a layer unique to all items")]
	public LayerMask layersToCheck;

	internal Item currentItem;
	internal Collider closestItem;

	internal bool powerGloveActive;

	internal FlashingButtons flashingButtons;

	// Use this for initialization
	void Start () 
	{
		powerGloveActive = false;
		flashingButtons = GetComponent<FlashingButtons>();
	}
	
	// Update is called once per frame
	void Update () {
		// The overlap results have no distance order, so element 0 is only a starting guess for
		// the closest item.
		Collider[] itemsInRange = Physics.OverlapSphere (transform.position, distanceToCheckForItems, layersToCheck);

		if (itemsInRange.Length >= 1) {
			//we have at least one item in range
			//make sure to revert everything
			if (closestItem && closestItem != itemsInRange[0])
			{
				//last frame's closest item may have left range
				closestItem.GetComponent<Item> ().Revert ();
			}
			closestItem = itemsInRange[0];
			
			if (itemsInRange.Length > 1) {
                if(flashingButtons)
                {
				    // This advances the button hints one step, only after the A prompt has flashed
				    // and before X has.
				    if (flashingButtons.flashedA && !flashingButtons.flashedX) 
				    {
					    flashingButtons.Flash ();
				    }
                }

				//revert closest item
				closestItem.GetComponent<Item> ().Revert ();
				
				// Anything not closer than the current pick is reverted, and only the final pick
				// is highlighted below.
				foreach (Collider c in itemsInRange) {
					//now do a distance check between the items
					
					if (Vector3.Distance (transform.position, c.transform.position) < 
					    Vector3.Distance (transform.position, closestItem.transform.position)) 
					{
						//if this is the closest, set it
						closestItem = c;
					}
					else
					{
						//we still need to revert
						c.GetComponent<Item>().Revert();
					}				
					
				}
			}
			
			//highlight the closest item out of all objects
			closestItem.GetComponent<Item> ().Highlight ();
			
			//now check for input
			if (Input.GetButtonDown ("PickUpAndDrop" + gameObject.name)) {
				
				if(currentItem)
				{
					//we have something in our hands drop it
					currentItem.Drop();
				}
				
				//make us holding the new item
				currentItem = closestItem.GetComponent<Item>();
				
				//make the item unhighlighted becuase we are holding it now
				closestItem.GetComponent<Item> ().PickUp (playerBody);			

				//make sure we revert highlight
				if(currentItem)
					currentItem.Revert();
			}
		} 
		else
		{
			// Clearing the pick means the next item in range is not compared against a stale one.
			if(closestItem)
			{
				//revert closest item
				closestItem.GetComponent<Item> ().Revert ();
				closestItem = null;
			}
		}
		
		if (currentItem) {
			transform.GetChild(0).GetComponent<Animator>().SetBool("Holding", true);

            // The later hint needs the glove plus the A, X and B prompts already shown.
            if (flashingButtons && powerGloveActive && flashingButtons.flashedA && flashingButtons.flashedX && flashingButtons.flashedB && !flashingButtons.flashedY) 
			{
				flashingButtons.Flash ();
			}

		} 
		else
		{
			transform.GetChild(0).GetComponent<Animator>().SetBool("Holding", false);
		}



		//drop an item we aren't near
		if (Input.GetButtonDown ("PickUpAndDrop" + gameObject.name)) {


			// With nothing in range, the same press drops the held item. With an item in range,
			// the swap above has already run.
			if (!closestItem) {
				//then we should drop everything
				if (currentItem) {
					currentItem.Drop ();
					currentItem = null;
				}
			}
		}

		if (Input.GetButtonDown ("Send" + gameObject.name)) {
			
			// Sending needs the power glove, and the item is no longer held afterwards.
			if (powerGloveActive && currentItem) {
				//send the item away
				currentItem.SendItem ();
				currentItem = null;
			}
			
		}
		
		if (Input.GetButtonDown ("Use" + gameObject.name)) {
			
			if (currentItem) {
				currentItem.Activate ();
			}
			
		}
	}
}
