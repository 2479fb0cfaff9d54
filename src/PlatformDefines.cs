using UnityEngine;

public class PlatformDefines : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
	{
		#if UNITY_ANDROID
		#elif UNITY_IPHONE
		#elif UNITY_STANDALONE_OSX
		Debug.Log("Stand Alone OSX");
		#elif UNITY_WEBPLAYER
		Debug.Log("Web Player");
		#elif UNITY_WII
		Debug.Log("WII");
		#elif UNITY_XBOX360
		Debug.Log("XBOX 360");
		#elif UNITY_PS3
		Debug.Log("PS3");
		#elif UNITY_STANDALONE_LINUX
		Debug.Log("Stand Alone Linux");
		#elif UNITY_STANDALONE_WIN
		Debug.Log("Stand Alone Windows");
		#elif UNITY_STANDALONE
		Debug.Log("STAND ALONE");
		#else
		Debug.Log("NAO IDENTIFICADO A PLATAFORMA");
		#endif
	}
}
