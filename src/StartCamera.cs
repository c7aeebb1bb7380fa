/*
 * Runs a scripted intro on the camera tagged YiliCamera. It points the camera's SmoothFollow at
 * three child points of this object in turn, at about 0.1 s, 5.1 s and 10.1 s after Start.
 */
using UnityEngine;
using System.Collections;

public class StartCamera : MonoBehaviour {

	void Start ()
    {
        StartCoroutine(CameraDeal());
	}
	

	IEnumerator CameraDeal ()
    {
        // The camera lookup happens only after this wait, so the tagged camera and its
        // SmoothFollow only need to exist by then.
        yield return new WaitForSeconds(0.1f);
        SmoothFollow cameraFollow = GameObject.FindGameObjectWithTag("YiliCamera").GetComponent<SmoothFollow>();
        cameraFollow.ChangeTarget (transform.FindChild("StartCameraPoint1"));
        cameraFollow.ChangeCameraByName("StartCamera1", false);
        yield return new WaitForSeconds(5);
        cameraFollow.ChangeTarget(transform.FindChild("StartCameraPoint2"));
        cameraFollow.ChangeCameraByNameWithFade("StartCamera2", 0.5f, 0.1f);
        yield return new WaitForSeconds(5);
        cameraFollow.ChangeTarget(transform.FindChild("StartCameraPoint3"));
        cameraFollow.ChangeCameraByNameWithFade("StartCamera3", 0.5f, 0.1f);
    }
}
