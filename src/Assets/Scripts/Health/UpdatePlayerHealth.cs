/*
 * Copies the Stats health into the text label every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class UpdatePlayerHealth : MonoBehaviour 
{
	public Text healthText;
	public Stats stats;

	void Update () 
	{
		healthText.text = stats.health.ToString();
	}
}
