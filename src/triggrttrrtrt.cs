using UnityEngine;

public class triggrttrrtrt : MonoBehaviour
{
    void OnTriggerEnter(Collider other)
    {
        // Logs any collider entering this trigger.
        Debug.Log("hhhhhh");
    }
}
