/*
 * Copies the Stats matter count into the text label every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class UpdatePlayerMatter : MonoBehaviour 
{
	public Text matterText;
	public Stats stats;

	void Update () 
	{
		matterText.text = stats.matter.ToString();
	}
}
