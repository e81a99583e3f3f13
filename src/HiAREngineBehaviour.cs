/*
 * Derives from HiAREngine and adds a LateUpdate hook guarded by Application.isPlaying.
 */
using UnityEngine;

public class HiAREngineBehaviour : HiAREngine
{
    void LateUpdate()
    {
        if (Application.isPlaying == true)
        {
        }
    }
}
