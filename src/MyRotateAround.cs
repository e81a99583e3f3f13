/*
 * Spins two assigned objects about this object's position in opposite directions, each at 60
 * degrees per second, around the world z axis.
 */
using UnityEngine;

public class MyRotateAround : MonoBehaviour
{
    public GameObject forwardRotate;//正向旋转
    public GameObject reversalRotate;//反向旋转

    private static MyRotateAround _instance;
    public static MyRotateAround GetInstance
    {
        get
        {
            // A missing or destroyed instance is treated as false and looked up in the scene
            // again.
            if (_instance == false)
            {
                _instance = (MyRotateAround)FindObjectOfType(typeof(MyRotateAround));
            }
            return _instance;
        }
    }


    // Update is called once per frame
    void Update ()
    {
        forwardRotate.transform.RotateAround(transform.position, Vector3.forward, -60 * Time.deltaTime);

        reversalRotate.transform.RotateAround(transform.position, Vector3.forward, 60 * Time.deltaTime);
    }
}
