namespace Extensions.UnityEngine
{
	/// <summary>
	/// Picks which position TransformExtensions.SetPositionX/Y/Z change: Local sets
	/// transform.localPosition (relative to the parent), World sets transform.position.
	/// </summary>
	public enum TransformSpace
	{
		Local,
		World
	}
}
