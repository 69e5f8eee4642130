using UnityEngine;

/// <summary>
/// One global instance of T: the one already in the scene, or else one made from the prefab that
/// [Prefab] names (kept across scenes when persistent), or else a new object holding T. Inside T's
/// own Awake, Instance already answers with the object being woken.
/// </summary>
public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
	private static T instance;

	public static T Instance
	{
		get
		{
			if (instance == null)
			{
				instance = FindObjectOfType<T>();
			}
			if (instance == null)
			{
				object[] attributes = typeof(T).GetCustomAttributes(typeof(PrefabAttribute), true);
				PrefabAttribute prefab = attributes.Length > 0 ? (PrefabAttribute)attributes[0] : null;
				GameObject gameObject;
				if (prefab != null)
				{
					gameObject = Instantiate(Resources.Load<GameObject>(prefab.Name));
					gameObject.name = prefab.Name;
					if (prefab.Persistent)
					{
						DontDestroyOnLoad(gameObject);
					}
				}
				else
				{
					gameObject = new GameObject(typeof(T).Name);
					gameObject.AddComponent<T>();
				}
				instance = gameObject.GetComponent<T>();
			}
			return instance;
		}
	}

	protected virtual void OnDestroy()
	{
		if (instance == this)
		{
			instance = null;
		}
	}
}
