using UnityEngine;

/// <summary>
/// One live instance of T, made on first use on a GameObject named after T and kept across scene
/// loads.
/// </summary>
public class BSingleton<T> : MonoBehaviour where T : BSingleton<T>
{
	static T instance;

	public static T Instance
	{
		get
		{
			if(!instance)
			{
				GameObject obj = new GameObject(typeof(T).Name);
				instance = obj.AddComponent<T>();
				DontDestroyOnLoad(obj);
				instance.Init();
			}
			return instance;
		}
	}

	public virtual void Init()
	{
	}
}
