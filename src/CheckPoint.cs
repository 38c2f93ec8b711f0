/*
 * A Player entering this trigger shows the flash panel, activates the next checkpoint object and
 * deactivates this one, and FlashOff hides the flash panel two seconds later.
 */
using UnityEngine;

public class CheckPoint : MonoBehaviour
{
    public GameObject NextPoint;
    public GameObject FlashPanel;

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
            FlashPanel.SetActive(true);
            NextPoint.SetActive(true);
            gameObject.SetActive(false);
            Invoke("FlashOff", 2);
        }
    }
    public void FlashOff()
    {
        FlashPanel.SetActive(false);
    }

}
