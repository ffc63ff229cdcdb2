using UnityEngine;

/// <summary>
/// This is the parent class for all usable items. Child classes will be different items that can be found in the world.
/// All peer items can use the methods and fields within this class.
/// </summary>

public abstract class Item : MonoBehaviour
{
    /// <summary>
    /// The amount of time in seconds for the world particle effect to activate before it disappears.
    /// </summary>
    internal const float TIME_FOR_PARTICLE_TO_BE_ACTIVE = 0.5f;
    /// <summary>
    /// The measurement in world space to move an item up to the other world.
    /// </summary>
    internal const float DISTANCE_TO_GO_UP = 1001;
    /// <summary>
    /// The measurement in world space to move an item down to the other world.
    /// </summary>
    internal const float DISTANCE_TO_GO_DOWN = 999;
    /// <summary>
    /// The measurement in world space to move an item sideways to the other world.
    /// </summary>
    internal const float DISTANCE_TO_GO_SIDEWAYS = 1000;

    /// <summary>
    /// The position the item will be in on the players ground.
    /// </summary>
    public Vector3 heldPosition;
    /// <summary>
    /// The rotation the item will be in on the player.
    /// </summary>
    public Vector3 heldRotation;

    /// <summary>
    /// The teleportation particle effect that gets instantiated when sending the item.
    /// </summary>
    internal GameObject teleportationParticle;
    /// <summary>
    /// A sound that plays when an item is sent to another world.
    /// </summary>
    internal AudioClip teleportationSoundEffect;
    /// <summary>
    /// The world that this object is curretly in.
    /// </summary>
    internal string currentWorld;
    /// <summary>
    /// The item's original material.
    /// </summary>
    internal Material originalMaterial;
    /// <summary>
    /// Tells us if the item is currently highlighted or not.
    /// </summary>
    internal bool highlighted;

    /// <summary>
    /// Assign all the items to be in a specific state at start up.
    /// </summary>
    void Start()
    {
        // Both assets must sit in a Resources folder under these names. Otherwise Load returns
        // null and SendItem cannot instantiate the particle or play the sound.
        teleportationParticle = Resources.Load<GameObject>("TeleportOrb");
        teleportationSoundEffect = Resources.Load<AudioClip>("Zap");
        // SendItem, MoveItem and Highlight compare this to "PlayerOneWorld" and "PlayerTwoWorld",
        // so the root object must carry one of those exact names. It is read once here, and after
        // that only MoveItem changes it.
        currentWorld = transform.root.name;     //Gets the name of the world that this object is currently in.
        highlighted = false;

        if (GetComponent<Renderer>())
        {
            // Only the first material is kept, and Revert restores it as the whole shared
            // material.
            originalMaterial = GetComponent<Renderer>().sharedMaterials[0];

        }//End of if this item has a renderer attached to it.

        gameObject.tag = "Item";
        gameObject.layer = LayerMask.NameToLayer("UseableItems");

        if (!GetComponent<AudioSource>())
        {
            // SendItem calls PlayOneShot, so every item is given an AudioSource.
            gameObject.AddComponent<AudioSource>();
        }//End of if this item doesn't have an audio source attached to it.
        GetComponent<AudioSource>().playOnAwake = false;
        GetComponent<AudioSource>().volume = 0.5f;

        // This is called last, so overrides can rely on everything set above.
        ItemSpecificStart();

    }//End of Start()

    /// <summary>
    /// This method is used for assigning fields for specific items that were not accessible in the Start() method.
    /// </summary>
    internal virtual void ItemSpecificStart()
    {

    }//End of ItemSpecificStart()

    /// <summary>
    /// Picks up the item and attaches it to the player. Revert it back to its original state.
    /// </summary>
    /// <param name="playerBody">Reference to the player.</param>
    internal virtual void PickUp(Transform playerBody)
    {
        gameObject.layer = LayerMask.NameToLayer("HeldItems");
        transform.parent = playerBody;
        // The collider and physics are turned off so the held item follows the player without
        // colliding or falling.
        GetComponent<Collider>().enabled = false;
        GetComponent<Rigidbody>().isKinematic = true;
        transform.localPosition = heldPosition;
        transform.localEulerAngles = heldRotation;
        Revert();

    }//End of PickUp()

    /// <summary>
    /// Drops the item and removes it from the player. Reverting it back to its original state.
    /// </summary>
    internal virtual void Drop()
    {
        // This must run before the parent is cleared, because while the item is held the root is
        // the player that owns the ItemManager.
        if(transform.root.GetComponent<ItemManager>())
        {
            transform.root.GetComponent<ItemManager>().currentItem = null;
        }
        gameObject.layer = LayerMask.NameToLayer("UseableItems");
        transform.parent = null;
        GetComponent<Collider>().enabled = true;
        GetComponent<Rigidbody>().isKinematic = false;

    }//End of Drop()

    /// <summary>
    /// The action this item takes when activated.
    /// </summary>
    internal virtual void Activate()
    {

    }//End of Activate()

    /// <summary>
    /// Highlights the object by adding a virtual highlight. An aura or a specific shader to that indicates precious.
    /// </summary>
    internal virtual void Highlight()
    {

        if (currentWorld.Equals("PlayerTwoWorld"))
        {
            // Writing to .material gives this renderer its own material instance. Revert undoes
            // the colour by swapping the shared original back in.
            GetComponent<Renderer>().material.color = Color.red;
        }
        else if (currentWorld.Equals("PlayerOneWorld"))
        {
            GetComponent<Renderer>().material.color = Color.blue;
        }
        else
        {
            GetComponent<Renderer>().material.color = Color.yellow;
            Debug.LogWarning("You should be using the BlueWorld or RedWorld scenes!");
        }
        highlighted = true;

    }//End of Highlight()

    /// <summary>
    /// Reverts the object back to its original material and state.
    /// </summary>
    internal virtual void Revert()
    {
        GetComponent<Renderer>().sharedMaterial = originalMaterial;
        highlighted = false;

    }//Enf of Revert()

    /// <summary>
    /// Sends an item from one world to the other via the use button.
    /// </summary>
    internal virtual void SendItem()
    {
        // The item is detached here, but its collider stays disabled and its body stays kinematic
        // until the delayed Drop at the end of MoveItem.
        gameObject.layer = LayerMask.NameToLayer("UseableItems");
        transform.parent = null;
        GameObject particles = (GameObject)Instantiate(teleportationParticle, transform.position, transform.rotation);
        Destroy(particles, TIME_FOR_PARTICLE_TO_BE_ACTIVE);
        GetComponent<AudioSource>().PlayOneShot(teleportationSoundEffect);

        if (currentWorld.Equals("PlayerTwoWorld"))
        {
            //Sends the object one world up. (Blue)
            GameObject particlesTwo = (GameObject)Instantiate(teleportationParticle, transform.position - new Vector3(DISTANCE_TO_GO_SIDEWAYS, DISTANCE_TO_GO_DOWN, 0), transform.rotation);
            Destroy(particlesTwo, TIME_FOR_PARTICLE_TO_BE_ACTIVE);
        }
        else if (currentWorld.Equals("PlayerOneWorld"))
        {
            //Sends the object one world down. (Red)
            GameObject particlesOne = (GameObject)Instantiate(teleportationParticle, transform.position + new Vector3(DISTANCE_TO_GO_SIDEWAYS, DISTANCE_TO_GO_UP, 0), transform.rotation);
            Destroy(particlesOne, TIME_FOR_PARTICLE_TO_BE_ACTIVE);
        }
        else
        {
            Debug.LogError("You have nowhere to send this to, or it isn't parented to a world.");
        }

        gameObject.AddComponent<LOSFader>();
        GetComponent<LOSFader>().FadeOut();
        // Invoke looks up the method by its string name, so renaming MoveItem breaks this without
        // a compile error. The delay equals the fade time, so the move happens once the item has
        // faded out.
        Invoke("MoveItem", GetComponent<LOSFader>().fadeTime);

    }//End of SendItem()

    internal virtual void MoveItem()
    {
        GetComponent<LOSFader>().FadeIn();

        if (currentWorld.Equals("PlayerTwoWorld"))
        {
            currentWorld = "PlayerOneWorld";
            transform.position -= new Vector3(DISTANCE_TO_GO_SIDEWAYS, DISTANCE_TO_GO_DOWN, 0);
        }
        else if (currentWorld.Equals("PlayerOneWorld"))
        {
            currentWorld = "PlayerTwoWorld";
            transform.position += new Vector3(DISTANCE_TO_GO_SIDEWAYS, DISTANCE_TO_GO_UP, 0);
        }
        else
        {
            Debug.LogError("You have nowhere to send this to, or it isn't parented to a world.");
        }
        // Drop runs after the fade-in time. Until then the item hangs without physics at its new
        // position.
        Invoke("Drop", GetComponent<LOSFader>().fadeTime);
    }

}//End of Item
