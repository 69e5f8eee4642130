/*
 * Extension methods on Transform that remove all child objects, restore local position, rotation
 * and scale to their defaults, and set one axis of position while keeping the other two. The
 * single-axis setters without a space argument write the world position. Their overloads choose
 * world or local position from a TransformSpace value.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Extensions.UnityEngine
{
    public static class TransformExtensions 
    {
	    /// <summary>
	    /// Children are visited from the last index down. GameObject.Destroy is deferred to the end
	    /// of the frame, so the children still exist until then.
	    /// </summary>
	    public static void DestroyChildren(this Transform transform) 
        {
		
		    for(int i = transform.childCount-1; i >= 0; --i)
			    GameObject.Destroy(transform.GetChild(i).gameObject);
	    }

	    public static void DestroyChildrenImmediate(this Transform transform) 
        {
		
		    // Children are copied into a list before any is destroyed, because DestroyImmediate
		    // removes each one from the hierarchy at once, which would disturb enumeration over
		    // the transform itself.
		    var list = new List<Transform>();
		
		    foreach(Transform child in transform)
			    list.Add(child);
		
		    list.ForEach(t => GameObject.DestroyImmediate(t.gameObject));

	    }

	    /// <summary>
	    /// Sets local values only, so the world pose still depends on the parent.
	    /// </summary>
	    public static void Reset(this Transform transform) 
        {
		    transform.localPosition = Vector3.zero;
		    transform.localRotation = Quaternion.identity;
		    transform.localScale = Vector3.one;
	    }

	    public static void SetPositionX(this Transform transform, float value)
	    {
		    transform.position = new Vector3(value, transform.position.y, transform.position.z);
	    }

	    public static void SetPositionX(this Transform transform, float value, TransformSpace transformSpace)
	    {
		    // Only World and Local are handled; any other value leaves the transform unchanged.
		    switch(transformSpace)
		    {
			    case TransformSpace.World:
				    transform.position = new Vector3(value, transform.position.y, transform.position.z);
			    break;
				
			    case TransformSpace.Local:
				    transform.localPosition = new Vector3(value, transform.localPosition.y, transform.localPosition.z);
			    break;
		    }
	    }

	    public static void SetPositionY(this Transform transform, float value)
	    {
		    transform.position = new Vector3(transform.position.x, value, transform.position.z);
	    }

	    public static void SetPositionY(this Transform transform, float value, TransformSpace transformSpace)
	    {
		    // Same rule as for X: only World and Local change anything.
		    switch(transformSpace)
		    {
			    case TransformSpace.World:
				    transform.position = new Vector3(transform.position.x, value, transform.position.z);
			    break;
				
			    case TransformSpace.Local:
				    transform.localPosition = new Vector3(transform.localPosition.x, value, transform.localPosition.z);
			    break;
		    }
	    }

	    public static void SetPositionZ(this Transform transform, float value)
	    {
		    transform.position = new Vector3(transform.position.x, transform.position.y, value);
	    }

	    public static void SetPositionZ(this Transform transform, float value, TransformSpace transformSpace)
	    {
		    switch(transformSpace)
		    {
			    case TransformSpace.World:
				    transform.position = new Vector3(transform.position.x, transform.position.y, value);
			    break;
				
			    case TransformSpace.Local:
				    transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, value);
			    break;
		    }
	    }
    }
}
