/*
 * Plays short gameplay clips through this object's AudioSource, each at its own fixed volume, with
 * the clips taken from a GameEngine component. Main must run before any play method, because it is
 * the only place ge is set.
 */
using System;
using UnityEngine;

[Serializable]
public class GameplaySounds : MonoBehaviour
{
	public GameObject otherGameObject;

	private GameEngine ge;

	public AudioClip pickUpUnit;

	public AudioClip placeUpUnit;

	public AudioClip electricalShock;

	public virtual void PickUpUnit()
	{
		audio.volume = 0.3f;
		audio.PlayOneShot(ge.pickUpUnit);
	}

	public virtual void PlaceUpUnit()
	{
		audio.volume = 0.8f;
		audio.PlayOneShot(ge.placeUpUnit);
	}

	public virtual void ElectricalShock()
	{
		audio.volume = 0.5f;
		audio.PlayOneShot(ge.electricalShock);
	}

	public virtual void Main()
	{
		ge = (GameEngine)otherGameObject.GetComponent(typeof(GameEngine));
	}
}
