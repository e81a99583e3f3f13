/*
 * Subclasses the SDK's TargetManager unchanged, giving the scene a project-owned component of that
 * type.
 */
using hiscene;
using UnityEngine;
using UnityEngine.UI;

public class TargetManagerBehaviour : TargetManager
{
	
}
