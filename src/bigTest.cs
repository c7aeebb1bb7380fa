/*
 * Each frame, places ff at the road spline's extrusion point for value, p and a, offset by the
 * spline's position, and faces it along the tangent.
 */
using UnityEngine;
using FluffyUnderware.Curvy;

public class bigTest : MonoBehaviour
{
    public CurvySpline road;
    public Transform ff;
    public Vector3 point;
    public float value;
    public float p;
    public float a;
    void Start ()
    {
	}
	
	void Update ()
    {
        point = road.GetExtrusionPointFast(value, p,a) + road.transform.position;
        ff.position= point;
        ff.forward = road.GetTangent(value);
	}
}
