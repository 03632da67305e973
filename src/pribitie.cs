/*
 * When any collider enters this trigger, tovar is shown and sam is hidden.
 */
using UnityEngine;

public class pribitie : MonoBehaviour
{
    public GameObject tovar;
    public GameObject sam;
    void Start()
    {
        
    }

    void Update()
    {
        
    }
    private void OnTriggerEnter()
    {
        tovar.SetActive(true);
        sam.SetActive(false);
    }
}
