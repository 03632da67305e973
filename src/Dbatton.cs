/*
 * When this object is clicked, it completes the pending trade on game's KYPI_PRODAY and then hides
 * tovar.
 */
using UnityEngine;

public class Dbatton : MonoBehaviour
{
    public GameObject game;
    public GameObject tovar;
    void Start()
    {
        
    }

    void Update()
    {
        
    }
    private void OnMouseUpAsButton()
    {
        game.GetComponent<KYPI_PRODAY>().Polycenie();
        tovar.SetActive(false);//закрытия окна после покупки
    }
}
