/*
 * Plays the assigned click clip once at half volume on this object's audio source.
 */
using UnityEngine;

[System.Serializable]
public class ClickSounds : MonoBehaviour {
   public AudioClip clickSound;

   public virtual void ClickSound() {
      audio.volume = 0.5f;
      audio.PlayOneShot(clickSound);
   }

	public void Main(){}
}
