/*
 * Shows the watering can's particle emitter while the tool's ACTION_STATE is above 0. Otherwise it
 * deactivates the emitter and clears its particles, so each pour starts without leftover
 * particles.
 */
using UnityEngine;

public class WateringCan : MonoBehaviour {
	public GameObject Emitter;
	public Nastroj nastroj;
	public FlowerScript[] flowers;
	ParticleSystem particleSystem;
	// Use this for initialization
	void Start () {
		Emitter.SetActive(false);
		particleSystem = Emitter.GetComponent<ParticleSystem>();
		particleSystem.Clear();
	}

	void FixedUpdate () {
		if(nastroj._toolItem.ACTION_STATE > 0)
		{
			Emitter.SetActive(true);
		}
		else
		{
			Emitter.SetActive(false);
			particleSystem.Clear();
		}
	}
}
