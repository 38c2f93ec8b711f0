/*
 * Draws each listed zone in the editor as a translucent red box, sized by its BoxCollider and
 * placed through the zone's transform matrix. Every listed zone needs a BoxCollider.
 */
using System.Collections.Generic;
using UnityEngine;

[AddComponentMenu("BoneCracker Games/Realistic Car Controller/AI/RCC AI Brake Zones Container")]
public class RCC_AIBrakeZonesContainer : MonoBehaviour{

	public List<Transform> brakeZones = new List<Transform>();

	void OnDrawGizmos(){

		for(int i = 0; i < brakeZones.Count; i++){
			Gizmos.matrix = brakeZones[i].transform.localToWorldMatrix;
			Gizmos.color = new Color(1f, 0f, 0f, .25f);
			
			Vector3 size = brakeZones[i].GetComponent<BoxCollider>().size;
			Gizmos.DrawCube(Vector3.zero, size);
		}

	}
}
