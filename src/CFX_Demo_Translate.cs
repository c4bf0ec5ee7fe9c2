/*
 * Randomly orients the object once, masked per axis by rotation, then moves it along its local
 * axis at speed units per second.
 */
using UnityEngine;

public class CFX_Demo_Translate : MonoBehaviour {

	public float speed = 30;
	public Vector3 rotation = Vector3.forward;
	public Vector3 axis = Vector3.forward;
	public bool gravity;
	
	Vector3 dir;

	void Start () {
		dir = new Vector3(
			Random.Range(0f, 360f),
			Random.Range(0f, 360f),
			Random.Range(0f, 360f) );
		// Component-wise mask: the default forward keeps only the random z angle.
		dir.Scale(rotation);
		transform.localEulerAngles = dir;
	}
	
	// Update is called once per frame
	void Update () {
		transform.Translate(axis * speed * Time.deltaTime, Space.Self);
	}
}
