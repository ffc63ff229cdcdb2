using UnityEngine;

/// <summary>
/// Represents the final platform which takes both players to the Ending Scene.
/// </summary>
public class FinishPlatform : MonoBehaviour
{
    public FinishPlatform finishPlatform;
    internal bool activated;
    internal Material originalMaterial;

    /// <summary>
    /// Use this for initialization
    /// </summary>
    void Start()
    {
        activated = false;
        originalMaterial = GetComponent<Renderer>().sharedMaterial;
    }//End of Start()

    /// <summary>
    /// Update is called once per frame
    /// </summary>
    void Update()
    {
        if (finishPlatform.activated && activated && transform.GetChild(0))
        {
            if(!transform.GetChild(0).gameObject.activeSelf)
            {
                transform.GetChild(0).gameObject.SetActive(true);
                if(transform.root.name.Equals("PlayerOneWorld"))
                {
                    Invoke("LoadNewLevel", 5);
                }
            }//End of if its not active.
        }
        else if(finishPlatform.activated && activated)
        {
            if (transform.root.name.Equals("PlayerOneWorld"))
            {
                Invoke("LoadNewLevel", 5);
            }
        }

    }//End of Update()

    void OnCollisionStay(Collision other)
    {
        if(!activated && other.collider.transform.root.tag.Equals("Player"))
        {
            Activate();
        }
    }

    void OnCollisionExit(Collision other)
    {
        if (activated && other.collider.transform.root.tag.Equals("Player"))
        {
            Deactivate();
        }
    }

    internal void Activate()
    {
        activated = true;
        if (transform.root.name.Equals("PlayerOneWorld"))
        {
            GetComponent<Renderer>().material.color = Color.red;
        }
        else if (transform.root.name.Equals("PlayerTwoWorld"))
        {
            GetComponent<Renderer>().material.color = Color.blue;
        }
    }//End of Activate()

    internal void Deactivate()
    {
        activated = false;
        GetComponent<Renderer>().sharedMaterial = originalMaterial;
    }//End of Deactivate()

    internal void LoadNewLevel()
    {
        Application.LoadLevel("TheEnd");
    }//End of LoadNewLevel()
}//End of FinishPlatform
