/*
 * On Awake, stores this component in a static field and creates an Android Java object.
 */
using UnityEngine;

public class AdsController : MonoBehaviour {
	
	private static AdsController s_Controller;
	
	private static AndroidJavaObject jo;
	
	public void Awake () {
	    // Each instance that awakes replaces the static reference, so the last one wins.
	    s_Controller = this;
		jo = new AndroidJavaObject("com.melrevo.admob.admob");
	}
}
