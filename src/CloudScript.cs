/*
 * Drifts a cloud leftward at a random speed and wraps it back to its spawn point once it passes x
 * = -800. The spawn point is the placed position with y shifted by up to ±250.
 */
using UnityEngine;

public class CloudScript : MonoBehaviour {
	Transform _tran;
	Vector3 _initialPosition;
	Vector3 windFactor;

	// Use this for initialization
	void Start () {
		_tran = gameObject.transform;
		_initialPosition = _tran.position + new Vector3(0,Random.Range(-250f,250f),0);
		_tran.position = new Vector3(Random.Range(0f,2500f),_initialPosition.y,_initialPosition.z);
		windFactor = new Vector3(-Random.Range(0.25f,2f),0,0);
	}
	
	void FixedUpdate () {
		_tran.position += windFactor;
		if(_tran.position.x <= -800)
		{
			_tran.position = _initialPosition;
			// Each pass gets a new speed, between 0.25 and 2 units per tick.
			windFactor = new Vector3(-Random.Range(0.25f,2f),0,0);
		}
	}
}
