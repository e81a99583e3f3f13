/*
 * Shows or hides a UI object by its path under the ARDogUI root, finding the root once and caching
 * it in PublicField.
 */
using UnityEngine;
using UnityEngine.UI;


public class PublicMethod
{
    /// <summary>
    /// GameObject对象根据名称标记开启或关闭
    /// </summary>
    public static void GameObjectMark(string gameObjectChildName, bool mark)
    {
        if (PublicField.GameObjectMarkRoot == false)
        {
            PublicField.GameObjectMarkRoot = GameObject.Find("ARDogUI");
            Debug.Log("ARDogUI");
        }
        PublicField.GameObjectMarkRoot.transform.FindChild(gameObjectChildName).gameObject.SetActive(mark);
    }
}
