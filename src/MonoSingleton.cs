using UnityEngine;

/// <summary>
/// Base of the game's managers. inst is the live instance in the scene; when there is none, a new
/// GameObject carrying T is made.
/// </summary>
public class MonoSingleton<T> : MonoBehaviour where T : MonoSingleton<T>
{
	private static T m_Instance = null;

	public static T inst
	{
		get
		{
			if (m_Instance == null)
			{
				m_Instance = (T)FindObjectOfType(typeof(T));
				if (m_Instance == null)
				{
					m_Instance = new GameObject(typeof(T).Name).AddComponent<T>();
				}
			}
			return m_Instance;
		}
	}
}
