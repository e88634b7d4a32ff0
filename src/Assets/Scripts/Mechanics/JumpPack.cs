/*
 * While Space is held, moves this object upward at jumpPackPower units per second.
 */
using UnityEngine;

public class JumpPack : MonoBehaviour 
{
    public float jumpPackPower;

    void FixedUpdate()
    {
        if (Input.GetKey(KeyCode.Space))
        {
            transform.Translate(Vector2.up * jumpPackPower * Time.deltaTime);
        }
    }
}
