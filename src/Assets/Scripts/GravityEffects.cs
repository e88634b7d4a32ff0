using UnityEngine;

/// <summary>
/// Wells skip objects without this component, and absorption checks objectSize even when
/// isEffectedByGravity is false.
/// </summary>
public class GravityEffects : MonoBehaviour 
{
    //Does this game object get effected by gravity?
	public bool isEffectedByGravity;
    //This public float is what helps us determine the size of this game object effected by any gravity wells
	public float objectSize;
}
