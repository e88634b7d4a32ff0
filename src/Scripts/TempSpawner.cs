using UnityEngine;

public class TempSpawner : MonoBehaviour 
{
    //This is going to be the enemy gameobject. Need to assign it in the inspector
    public GameObject enemy;

    //This is the gameobject which has this script attached
    public GameObject spawner;

    //This is a public function that gets called from the area controls to spawn an enemy
    public void Spawn()
    {
        //Set it up so that once we call this script, it instantiates an instance of our enemy in the same position
        //and rotation of the game object that has this script attached
        Instantiate(enemy, transform.position, transform.rotation);
    }
}
