/*
 * Acts on the option chosen in a dropdown: 1 reloads the active scene, 2 and 3 move the player to
 * a teleporter, and 5 calls Spawn on the TempSpawner of each listed spawner.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections.Generic;
using UnityEngine.UI;

public class AreaControls : MonoBehaviour 
{
    public Dropdown dropDown;

	[Header("Player")]
	public GameObject player;

	[Space(2)]
	[Header("Teleporters")]
	public GameObject teleporterA;
	public GameObject teleporterB;

	[Space(2)]
	[Header("Spawning")]
	public List<GameObject> spawners;


	public void DoAreaControlFromDropDownList()
	{
		if (dropDown.value == 1) 
		{
			SceneManager.LoadScene (SceneManager.GetActiveScene().buildIndex);
		}
		else if(dropDown.value == 2) {
			player.transform.position = teleporterA.transform.position;
		}
		else if(dropDown.value == 3){
			player.transform.position = teleporterB.transform.position;
		}
		else if(dropDown.value == 5){
			foreach(GameObject spawner in spawners)
			{
				spawner.GetComponent<TempSpawner>().Spawn();
			}
		}
		// Resetting to 0 lets the same option be picked again; other values do nothing.
		dropDown.value = 0;
	}



}
