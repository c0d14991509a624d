using UnityEngine;

public partial class Singleton<T> : MonoBehaviour where T : Singleton<T> {
	
	private static T _mInstance=null;
	
	protected static Singleton<T> mInstance
	{
		get {
			//kiem tra thay co loi hay khong
			if (!_mInstance) {
				//tim kiem object component 
				T[] objs = FindObjectsOfType (typeof(T)) as T[];
				if(objs.Length > 0) {
					if(objs.Length == 1) {
						_mInstance = objs[0];
						return _mInstance;
					} else {
						// When duplicates are found, every copy is destroyed. With none left, the
						// next block creates a fresh object.
						Debug.LogError ("You have more than one " + typeof(T).Name + " in the scene. You only need 1, it's a singleton!");
						foreach (T  obj  in objs) {
							Destroy(obj.gameObject);
						}
					}
				}
				//kiem tra xem loi
				if(!_mInstance) {
					//Khoi tao 1 game object moi
					GameObject ob = new GameObject(typeof(T).Name, typeof(T));
					//bind object voi component
					_mInstance = ob.GetComponent<T>();
				}
			}
			//tra ve instance
			return _mInstance;

		}
		set{
			_mInstance = value 	as T;
		}
	}
} 
