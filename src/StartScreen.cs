/*
 * On first launch writes the default options, then counts frame time and loads the main menu after
 * half a second.
 */
using UnityEngine;

[System.Serializable]
public class StartScreen : MonoBehaviour {



private float timer;

public void TimeDelay(float timeToWait) {
   if(timer < timeToWait) {
      timer += Time.deltaTime;
   }
   else {
      timer = 0;
      Application.LoadLevel("MainMenu");
   }
}

public void Start() {
    // GetInt returns 0 until the flag is set, so the defaults are written only once.
    if(PlayerPrefs.GetInt("firstTimeOptions") == 0) {
        PlayerPrefs.SetString("unitsColour", "red");
        PlayerPrefs.SetInt("battleSize", 0);
        PlayerPrefs.SetInt("difficulty", 1);
        PlayerPrefs.SetInt("music", 1);
        PlayerPrefs.SetInt("sounds", 1);
        PlayerPrefs.SetInt("firstTimeOptions", 1);
    }

}

public void Update () {
    TimeDelay(0.5f);
}

public void Main () {

}
}
