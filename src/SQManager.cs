/*
 * Shared list of squares; each SQScript adds itself in Start, and checkAll compares every square
 * in it.
 */
using UnityEngine;
using System.Collections.Generic;

public class SQManager : MonoBehaviour {

	public List<SQScript> allSQs = new List<SQScript>();
}
