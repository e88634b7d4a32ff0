using UnityEngine;

public class CreateGravityRepellingWell : MonoBehaviour 
{
    //This is a reference to our "gravity repelling well prefab"
    public GameObject gravityRepellingWell;
    //This is a script that holds the public variable of matter, in "Stats"
    public Stats stats;
    //This is a reference to the "WellInfo" script that monitors how large the gravity wells are
    public WellInfo wellInfo;

    public void CreateGRW()
    {
		//This creates a ray based on the position of the mouse cursor
		RaycastHit hit;
        // Only a first hit on an object named exactly GravityPlane places a well, so any other
        // collider in front blocks placement.
        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);

		//If our mouse is over a collider
		if (Physics.Raycast(ray, out hit))
		{
            //We specify that we only want the raycast to detect the collider named "GravityPlane"
			if (hit.collider.gameObject.name == "GravityPlane") 
			{
                //If the well costs 1 or less it is free
                if (wellInfo.wellCost <= 1)
                {
                    // These two ifs exclude each other, so one click makes at most one well.
                    Instantiate(gravityRepellingWell, hit.point, transform.rotation);
                }
				//If the well costs more than 1, but no more than the matter we hold
				if (wellInfo.wellCost > 1 && wellInfo.wellCost <= stats.matter) 
				{
					//Create that well
					Instantiate(gravityRepellingWell, hit.point, transform.rotation);
					// With cost 2 and 5 matter held, 3 remains, and a cost above the matter held
					// creates nothing.
					stats.matter -= wellInfo.wellCost;
				}
			}
		}
    }
}
