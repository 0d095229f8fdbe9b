/*
 * Logs three values once at start: the distance from mainTr to tr1, the distance from mainTr to
 * tr2, and the mean of the two.
 */
using UnityEngine;

public class DistanceForEditor : MonoBehaviour {
	public Transform	mainTr, tr1, tr2;
	// Use this for initialization
	void Start () {
		Debug .Log(Vector3 .Distance (mainTr.position,tr1.position) );
		Debug .Log(Vector3 .Distance (mainTr.position,tr2.position) );
		Debug .Log( ( Vector3 .Distance (mainTr.position,tr1.position) + Vector3 .Distance (mainTr.position,tr2.position) )/2  );
	}
	
}
