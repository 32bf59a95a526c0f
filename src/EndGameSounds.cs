/*
 * Plays an end-of-game clip only when this object also has a GameEngine component, first disabling
 * the AudioSource on the referenced audioSource object.
 */
using UnityEngine;

[System.Serializable]
public class EndGameSounds : MonoBehaviour {
	
	public GameObject audioSource;
	public AudioClip victorySound;
	public AudioClip defeatSound;
	
	public void PlayVictorySound()
	{
		if(GetComponent(typeof(GameEngine)))
		{
			((AudioSource)audioSource.GetComponent(typeof(AudioSource))).enabled = false;
			// Volume is forced to full before each one-shot clip.
			audio.volume = 1f;
			audio.PlayOneShot(victorySound);
		}
	}
	public void PlayDefeatSound()
	{
		if(GetComponent(typeof(GameEngine)))
		{
			((AudioSource)audioSource.GetComponent(typeof(AudioSource))).enabled = false;
			audio.volume = 1f;
			audio.PlayOneShot(defeatSound);
		}
	}
}
