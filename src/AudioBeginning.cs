/*
 * Fades the source's volume in by 0.01 per frame during its first five seconds of playback, and
 * out by 0.01 per frame once playback passes endTime.
 */
using UnityEngine;

[System.Serializable]
public class AudioBeginning : MonoBehaviour {
   public GameObject audioSource;
   public float endTime;

   public virtual void Awake() {
       audioSource.audio.volume = 0; 
   }

	// Update is called once per frame
	public virtual void Update () {
       // Holds the volume at zero at the very start of each play.
       if (audioSource.audio.time < 0.05f) {  
            audioSource.audio.volume = 0;  
       }
	   if (audioSource.audio.volume < 1 && audioSource.audio.time < 5.0f) {  
            audioSource.audio.volume = audioSource.audio.volume+0.01f;  
       }
		if (audioSource.audio.time > endTime) {  
            audioSource.audio.volume = audioSource.audio.volume-0.01f;  
       }

	}

	public void Main(){}
}
