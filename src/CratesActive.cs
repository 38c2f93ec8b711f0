/*
 * A Player entering this trigger activates the replacement crate, then turns off this crate's
 * MeshRenderer and BoxCollider, leaving the object active but invisible.
 */
using UnityEngine;

public class CratesActive : MonoBehaviour
{
    public GameObject NewCrate;

     void Start()
    {
        
    }


    void Update()
    {
        
    }
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            NewCrate.SetActive(true);
            gameObject.GetComponent<MeshRenderer>().enabled = false;
            gameObject.GetComponent<BoxCollider>().enabled = false;
        }
    }
}
