using UnityEngine;

/// <summary>
/// Checkpoint chain: when the player touches this point it activates the next one and disables
/// itself.
/// </summary>
public class NextPoint : MonoBehaviour{

    public UnityEngine.GameObject NextPoint1;

    // Use this for initialization
    void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

    public void OnTriggerEnter(UnityEngine.Collider other)
    {

        // Only objects tagged Player advance the chain; opponents pass through without effect.
        if (other.gameObject.tag == "Player")
        {
            NextPoint1.SetActive(true);
            this.gameObject.SetActive(false);
        }
    }
}
