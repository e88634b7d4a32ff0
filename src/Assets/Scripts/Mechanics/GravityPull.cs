using UnityEngine;

/// <summary>
/// A well copies WellInfo.wellSize once at spawn, so later scrolling leaves wells that are already
/// placed unchanged.
/// </summary>
public class GravityPull : MonoBehaviour 
{
    //Variables for the "Effect Radius" and "Effect Strength"
    public float pullRadius;
    /// <summary>
    /// The force per step is pullForce / sqrt(distance) * size * fixedDeltaTime, so at distance 4
    /// and size 2 this equals pullForce * fixedDeltaTime.
    /// </summary>
    public float pullForce;

    //This is a script that gets read from the mouse wheel. It helps us determine the well size based on the scrolls up and down
    public WellInfo wellInfo;
    //The well isn't constant throughout the lifespan of the "gravity well". Once created, it shrinks and absorbs materials.
    private float size;
	
	/// <summary>
	/// The first WellInfo found replaces any inspector value.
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
    /// Size drops by 0.5 per second, so a size 2 well that absorbs nothing lasts 4 seconds.
    /// </summary>
    void FixedUpdate() 
    {
        //Everytime the fixed update is called we subtract from our size over time
        size -= .5f * Time.deltaTime;
        //The well is rescaled to match its shrinking size
        transform.localScale = new Vector3(1 * size, 1 * size, 1 * size);

        //Pulls any effected objects, absorbs those close enough, then checks whether the well is used up
        PullObjects();
		// Absorbing runs before the destroy check, so growth from absorbing can keep a shrinking
		// well alive.
		AbsorbStuff();
        TryToDestroyGW();
    }

    //This is our method to destroy the gravity well. When it no longer has the ability to hold any mass we are going to destroy it
    void TryToDestroyGW()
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


    //This is a method to pull in any objects within the pull radius
    void PullObjects()
    {
        //We are going to create a sphere around the well, its radius is the pull radius scaled by the well size
        foreach (Collider coll in Physics.OverlapSphere(transform.position, pullRadius * size))
        {
            //This is a vector3 variable so we can pull the objects towards the center. Just calculates the distance and direction
            Vector3 pullDirection = transform.position - coll.transform.position;
            //This is a variable we use so that the further the detected object is from the well, the weaker the pull
            float distance = Vector3.Distance(coll.transform.position, transform.position);
            //The square root of the distance softens the falloff
            distance = Mathf.Sqrt(distance);

            //This is a requirement to get pulled into the well. You HAVE to have a "GravityEffects" script attached and equal to a bool of true
            if (coll.GetComponent<GravityEffects>() != null && coll.gameObject.GetComponent<GravityEffects>().isEffectedByGravity)
            {
                //The detected objects are going to have a force applied to them based on the distance from the well. The bigger the well, the stronger
                //the force pulling the objects towards it. The closer they get to the well, the stronger the pull.
                coll.GetComponent<Rigidbody>().AddForce(pullDirection.normalized * (pullForce / distance) * size * Time.fixedDeltaTime);
            }
        }
    }

    /// <summary>
    /// The absorb radius is size/5, and objects with objectSize up to size/2 are eaten. A size 4
    /// well eats objectSize 2 within 0.8 and grows to 5.
    /// </summary>
    void AbsorbStuff()
    {
        foreach (Collider coll in Physics.OverlapSphere(transform.position, size/5))
        {
            if (coll.GetComponent<GravityEffects>() != null && coll.gameObject.GetComponent<GravityEffects>().objectSize <= (size/2))
            {
                size += (coll.gameObject.GetComponent<GravityEffects>().objectSize/2);
                // Clamping after each absorption keeps several absorptions in one step from
                // passing wellMaxSize.
                CheckSize();
                Destroy(coll.gameObject);
            }
        }
    }
}
