/*
 * When a Matter-tagged collider enters this trigger, adds one to matter and destroys it.
 */
using UnityEngine;

public class CollectMatter : MonoBehaviour 
{
    public GameObject matter;
	public Stats stats;

    void OnTriggerEnter(Collider col)
    {
        if (col.tag == "Matter")
        {
             stats.matter++;
             Destroy(col.gameObject);
        }
    }
}
