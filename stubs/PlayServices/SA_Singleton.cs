// Stand-in for the Android native plug-in's singleton base: one component of T, made on first use.
using UnityEngine;

public abstract class SA_Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
	private static T _instance;

	/// <summary>The one T, on its own game object, made when first asked for (again after a reset or once destroyed).</summary>
	public static T instance
	{
		get
		{
			if (_instance == null)
			{
				var go = new GameObject(typeof(T).Name);
				DontDestroyOnLoad(go);
				_instance = go.AddComponent<T>();
			}
			return _instance;
		}
	}

	public static T Instance { get { return instance; } }

	/// <summary>Drops the instance, so the next use makes a new one in the current scene.</summary>
	internal static void Forget()
	{
		_instance = null;
	}
}
