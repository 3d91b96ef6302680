/*
 * Keeps this GameObject alive across scene loads.
 */
using UnityEngine;

public class UIDontDestroy : MonoBehaviour
{
	void Start()
	{
		DontDestroyOnLoad(this.gameObject);
	}
}
