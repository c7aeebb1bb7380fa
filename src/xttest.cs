using UnityEngine;
using System.Collections;

public class xttest : MonoBehaviour {
	public int index;
	public bool over;
	// Use this for initialization
	void Start () {
		StartCoroutine (Test ());
	}

	/// <summary>
	/// Moves along local X at one unit per second and counts frames until over is set.
	/// </summary>
	IEnumerator Test()
	{
		while (!over) {
			index++;
			transform.Translate (1f*Time.deltaTime,0,0);

			yield return null;
		}
	}	
	// Update is called once per frame
	void Update () {
		
	}
}
