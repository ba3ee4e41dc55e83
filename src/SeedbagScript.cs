using UnityEngine;
using System.Collections.Generic;

public class SeedbagScript : MonoBehaviour {

	[SerializeField]
	List<GameObject> _seeds = new List<GameObject>();
	/// <summary>
	/// Returns and removes the first seed whose tool is enabled, or null when none is left.
	/// </summary>
	public GameObject nextSeed
	{
		get
		{
			foreach(GameObject temp in _seeds)
			{
				if(temp.GetComponent<Nastroj>().enabled)
				{
					// Returning right after Remove keeps the foreach from continuing over the
					// changed list.
					_seeds.Remove(temp);
					return temp;
				}
			}
			return null;
		}
	}
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
