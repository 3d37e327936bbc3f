using UnityEngine;
/// <summary>
/// Be aware this will not prevent a non singleton constructor
/// such as `T myT = new T();`
/// To prevent that, add `protected T () {}` to your singleton class.
/// 
/// As a note, this is made as MonoBehaviour because we need Coroutines.
/// </summary>
public class Singleton<T> : MonoBehaviour where T : Singleton<T>{
	private static T _mInstance;

	protected static Singleton<T> mInstance{
		get
		{
			if (!_mInstance)
			{
				// Reuse a scene instance if one exists, destroy any extras, and create a new
				// GameObject with T only when none is found.
				T[] managers = FindObjectsOfType(typeof (T)) as T[];

				if (managers.Length != 0)
				{
					if (managers.Length == 1)
					{
						_mInstance = managers[0];
						return _mInstance;
					}
					Debug.LogError("You have more than one " + typeof(T).Name + " in the scene. You only need 1, it's a singleton!");
					_mInstance = managers[0];
					foreach(T manager in managers)
					{
						if (manager != _mInstance)
							Destroy (manager.gameObject);
					}
				}

				// Reached only with zero matches, since the duplicate branch leaves Length above
				// zero.
				if (managers.Length <= 0) 
				{
					GameObject managerObj = new GameObject(typeof(T).Name, typeof(T));
					_mInstance = managerObj.GetComponent<T>();
				}
			}
			return _mInstance;
		}
		set
		{
			_mInstance = value as T;
		}
	}
}
