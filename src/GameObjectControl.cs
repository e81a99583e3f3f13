/*
 * Moves this object's first child in response to one-finger drags on the screen.
 */
using UnityEngine;

public class GameObjectControl : MonoBehaviour {

	// Use this for initialization
	void Start ()
    {
		
	}
	
	// Update is called once per frame
	void Update ()
    {
        if (Input.touchCount > 0)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Moved)
            {
                Vector2 touch = Input.GetTouch(0).deltaPosition;
                // A drag of 10 pixels to the right moves the child 3 units along its local z axis.
                // An upward drag moves it along negative x.
                transform.GetChild(0).transform.Translate(touch.y * -0.3F, 0, touch.x * 0.3F);
            }
        }
	}
}
