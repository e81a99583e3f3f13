/*
 * Provides a lazily found scene instance of this otherwise empty component. A destroyed instance
 * counts as false and is looked up again.
 */
using UnityEngine;
using UnityEngine.UI;


public class GameObjectMark : MonoBehaviour
{
    private static GameObjectMark _instance;
    public static GameObjectMark GetInstance
    {
        get
        {
            if (_instance == false)
            {
                _instance = (GameObjectMark)FindObjectOfType(typeof(GameObjectMark));
            }
            return _instance;
        }
    }

}
