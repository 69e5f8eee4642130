/*
 * Serializable group of three Transform references, assignable in the Unity inspector.
 */
using UnityEngine;

[System.Serializable]
public class ArmSystem
{
	public Transform bone1, bone2, bone3; 
}
