using UnityEngine;

/// <summary>
/// Makes this object copy the world rotation of SetParentTyre every frame; position is not copied.
/// </summary>
public class parenttyre : MonoBehaviour{

	public GameObject SetParentTyre;

	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		transform.rotation = SetParentTyre.transform.rotation;
	}

}
