/*
 * Logs a debug message whenever this object's collider hits one tagged Playertest.
 */
using UnityEngine;

public class collision : MonoBehaviour
{
    void Start()
    {

    }

    void OnCollisionEnter(Collision col)
    {
        if (col.gameObject.tag == "Playertest")
        {
            Debug.Log("collision working");
        }
    }
    void Update()
    {
    }
}
