using System;

/// <summary> Attribute used to make setting prefabs easier.
/// </summary>
[AttributeUsage(AttributeTargets.Class, Inherited = true)]
public class PrefabAttribute : Attribute
{
	public readonly string Name;

	/// <summary> Determines if an object should survive loading new scene.
	/// </summary>
	public readonly bool Persistent;

	public PrefabAttribute (string name, bool persistent)
	{
		Name = name;
		Persistent = persistent;
	}

	/// <summary>
	/// Objects created with this constructor are not persistent, so they do not survive loading a
	/// new scene.
	/// </summary>
	public PrefabAttribute (string name)
	{
		Name = name;
		Persistent = false;
	}
}
