/*
 * Writes a fixed debug line whenever any collider enters this trigger.
 */
using UnityEngine;

public class TriggerLogger : MonoBehaviour
{
    void OnTriggerEnter(Collider other)
    {
        Debug.Log("hhhhhh");
    }
}
