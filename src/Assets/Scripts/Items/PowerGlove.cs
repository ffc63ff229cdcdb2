using UnityEngine;

public class PowerGlove : Item
{
    public GameObject myPlayerPowerGlove;
    internal ItemManager myPlayerItemManager;
    internal FlashingButtons flashingButtons;

    internal override void ItemSpecificStart()
    {
        if (currentWorld.Equals("PlayerOneWorld"))
        {
            myPlayerItemManager = GameObject.Find("PlayerOne").GetComponent<ItemManager>();
        }
        else if (currentWorld.Equals("PlayerTwoWorld"))
        {
            myPlayerItemManager = GameObject.Find("PlayerTwo").GetComponent<ItemManager>();
        }
        else
        {
            Debug.Log("No Player");
        }
        flashingButtons = myPlayerItemManager.gameObject.GetComponent<FlashingButtons>();
    }//End of ItemSpecificStart()

    /// <summary>
    /// Picks up the item and attaches it to the player. Revert it back to its original state
    /// </summary>
    /// <param name="playerBody">Reference to the player.</param>
    internal override void PickUp(Transform playerBody)
    {
        myPlayerPowerGlove.SetActive(true);
        myPlayerItemManager.powerGloveActive = true;
        myPlayerItemManager.currentItem = null;
        gameObject.SetActive(false);
    }//End of PickUp()

    /// <summary>
    /// Empty Method preventing the player from dropping this item.
    /// </summary>
    internal override void Drop()
    {
    }//End of Drop()
    /// <summary>
    /// Empty Method preventing the player from Activating this item.
    /// </summary>
    internal override void Activate()
    {
    }//End of Activate()

    /// <summary>
    /// Empty Method preventing the player from sending this item to the another world.
    /// </summary>
    internal override void SendItem()
    {
    }//End of SendItem()

    internal override void MoveItem()
    {

    }
}//End of PowerGlove
