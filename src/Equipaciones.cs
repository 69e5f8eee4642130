/*
 * Pairs a kit's name with its texture and icon, so a team's kit can be looked up by name.
 */
using UnityEngine;

[System.Serializable]
public class Equipaciones 
{
	public string name;
	public Texture equipacion;
	public Sprite iconoEquipacion;
}
