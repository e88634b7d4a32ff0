/*
 * Holds health and matter; once health reaches zero, Die drops one matterObj per matter point at
 * this position and destroys the object.
 */
using UnityEngine;

public class Stats : MonoBehaviour 
{
	public int health;  
	public int matter;
	public GameObject matterObj;

	void FixedUpdate()
	{
		if (health <= 0) 
		{
			Die ();
		}
	}

	public void Die()
	{
		while(matter >= 1 && gameObject != null)
        {
            Instantiate(matterObj, transform.position, transform.rotation);
            matter--;
            if (matter == 0)
            {
                Destroy(gameObject);
            }
        }
		if (matter <= 0)
		{
			Destroy(gameObject);
		}
	}
}
