/*
 * Turns its object about its own z axis by 60 degrees per second in the negative direction, scaled
 * by frame time.
 */
using UnityEngine;

public class LoadProgressRotate : MonoBehaviour {

	// Update is called once per frame
	void Update ()
    {
        transform.RotateAround(transform.position, Vector3.forward, -60 * Time.deltaTime);
    }
}
