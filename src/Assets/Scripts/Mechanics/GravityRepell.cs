using UnityEngine;

/// <summary>
/// This mirrors GravityPull without absorbing, so its size only ever shrinks.
/// </summary>
public class GravityRepell : MonoBehaviour 
{
    //Variables for the "Effect Radius" and "Effect Strength"
    public float pushRadius;
    /// <summary>
    /// The push has the same strength as the pull but points away from the center. At distance 9
    /// and size 3 it equals pushForce * fixedDeltaTime.
    /// </summary>
    public float pushForce;

    //This is a script that gets read from the mouse wheel. It helps us determine the well size based on the scrolls up and down
    public WellInfo wellInfo;
    //The well isn't constant throughout the lifespan of the "gravity well". Once created, it shrinks.
    private float size;
	
	/// <summary>
	/// The starting size is copied from the first WellInfo found, and later scroll changes do not
	/// reach this well.
	/// </summary>
	void Start () 
	{
        //This is a referene to our "WellInfo" script which is attached to our player. It is how we send the updating well size to our "well"
        wellInfo = FindObjectOfType<WellInfo>();
        //The size of the well becomes the current well size, which is a public float variable
        size = wellInfo.wellSize;
        //The well is scaled to match its size
        transform.localScale = new Vector3(1 * size, 1 * size, 1 * size);
	}

    /// <summary>
    /// Size drops by 0.5 per second, so a size 2.5 well lasts 5 seconds.
    /// </summary>
    void FixedUpdate() 
    {
        //Everytime the fixed update is called we subtract from our size over time
        size -= .5f * Time.deltaTime;
        //The well is rescaled to match its shrinking size
        transform.localScale = new Vector3(1 * size, 1 * size, 1 * size);

        //Pushes away any effected objects, then checks whether the well is used up
        PushObjects();
        // Pushing runs before the destroy check, so the last step still pushes.
        TryToDestroyGRW();
    }

    //This is our method to destroy the gravity well. When it no longer has the ability to hold any mass we are going to destroy it
    void TryToDestroyGRW()
    {
        if (size <= 0)
        {
            Destroy(gameObject);
        }
    }

    //This is a check to see if the size of the well ever exceeds the max well size
    void CheckSize()
    {
        if (size >= wellInfo.wellMaxSize)
        {
            size = wellInfo.wellMaxSize;
        }
    }


    //This is a method to push away any objects within the push radius
    void PushObjects()
    {
        //We are going to create a sphere around the well, its radius is the push radius scaled by the well size
        foreach (Collider coll in Physics.OverlapSphere(transform.position, pushRadius * size))
        {
            //This is a vector3 variable pointing from the object to the center. Just calculates the distance and direction
            Vector3 centerDirection = transform.position - coll.transform.position;
            //This is a variable we use so that the further the detected object is from the well, the weaker the push
            float distance = Vector3.Distance(coll.transform.position, transform.position);
            //The square root of the distance softens the falloff
            distance = Mathf.Sqrt(distance);

            //This is a requirement to get pushed by the well. You HAVE to have a "GravityEffects" script attached and equal to a bool of true
            if (coll.GetComponent<GravityEffects>() != null && coll.gameObject.GetComponent<GravityEffects>().isEffectedByGravity)
            {
                //The detected objects are going to have a force applied to them based on the distance from the well. The bigger the well, the stronger
                //the force pushing the objects away from it. The closer they are to the well, the stronger the push.
                coll.GetComponent<Rigidbody>().AddForce(-centerDirection.normalized * (pushForce / distance) * size * Time.fixedDeltaTime);
            }
        }
    }
}
