using UnityEngine;

/// <summary>
/// This is the blue key, which opens gates with a blue sign on them.
/// </summary>
public class Key : Item
{

}//End of Key
