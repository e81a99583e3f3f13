/*
 * Subclasses HiARCamera without adding members, so it acts as its base class.
 */
using UnityEngine;

public class HiARCameraBehaviour : HiARCamera
{

}
