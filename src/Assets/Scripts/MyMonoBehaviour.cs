/*
 * GetComponent by interface: gives the component that implements T, or null if none does.
 */
using UnityEngine;

// インターフェースでも取れるGetComponent付きのMonoBehaviour
public class MyMonoBehaviour : MonoBehaviour {

	public T GetInterfaceComponent<T>() where T : class
	{
		return GetComponent(typeof(T)) as T;
	}
}
