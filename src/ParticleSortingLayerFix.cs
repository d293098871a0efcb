/*
 * On start, puts the particle renderer on the "Raft" sorting layer at order -1.
 */
using UnityEngine;

public class ParticleSortingLayerFix : MonoBehaviour {

	// Use this for initialization
	void Start () {
		GetComponent<ParticleSystem> ().GetComponent<Renderer> ().sortingLayerName = "Raft";
		GetComponent<ParticleSystem> ().GetComponent<Renderer> ().sortingOrder = -1;
	}
}
