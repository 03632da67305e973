/*
 * Shows a hint while any collider is inside this trigger. Holding E inside it opens the window and
 * hides the hint, and leaving hides only the hint.
 */
using UnityEngine;

public class BirgaOp : MonoBehaviour
{
    public GameObject okno;
    public GameObject podskazka;
    void Start()
    {
        
    }
    private void OnTriggerEnter()
    {
        podskazka.SetActive(true);
    }
    private void OnTriggerStay()
    {
        if (Input.GetKey(KeyCode.E))
        {
            okno.SetActive(true);
            podskazka.SetActive(false);
        }
    }
    private void OnTriggerExit()
    {
        podskazka.SetActive(false);
    }
    void Update()
    {
        
    }
   
}
