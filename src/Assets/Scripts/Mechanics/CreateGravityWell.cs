using UnityEngine;

public class CreateGravityWell : MonoBehaviour 
{
    //This is a reference to our "gravity well prefab"
    public GameObject gravityWell;
    //This is a script that holds the public variable of matter, in "Stats"
    public Stats stats;
    //This is a reference to the "WellInfo" script that monitors how large the gravity wells are
    public WellInfo wellInfo;

    public void CreateGW()
    {
		//This creates a ray based on the position of the mouse cursor
		RaycastHit hit;
        // A well is placed only when the first thing the ray hits is named GravityPlane.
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
					//Create that well
					Instantiate(gravityWell, hit.point, transform.rotation);
				}
				//If the well costs more than 1, but no more than the matter we hold
				else if (wellInfo.wellCost > 1 && wellInfo.wellCost <= stats.matter) 
				{
					//Create that well
					Instantiate(gravityWell, hit.point, transform.rotation);
                    // Matter is charged only when the cost is above 1, so sizes up to 2.5 are free
                    // and size 3 costs 2.
                    stats.matter -= wellInfo.wellCost;
				}
			}
		}
    }
}
