using UnityEngine;

public class RedSphere : Item
{
}//End of RedSphere
