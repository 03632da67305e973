/*
 * aster or upiter picks a destination, then Fly spends one unit of data.toplivo and loads that
 * scene. With no fuel or no pick, Fly does nothing. StartG loads asrer at no cost.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class poexaly : MonoBehaviour
{
    public byte N_scena;
    void Start()
    {
        
    }

    public void aster()
    {
        N_scena = 1;
    }
    public void upiter()
    {
        N_scena = 2;
    }
    public void StartG()
    {
        SceneManager.LoadScene("asrer");
    }
    public void Fly()
    {
        if (N_scena == 1 & data.toplivo>=1)
        {
            data.toplivo -= 1;
            SceneManager.LoadScene("asrer");
            N_scena = 0;
        }
        else if (N_scena == 2 & data.toplivo >= 1)
        {
            data.toplivo -= 1;
            SceneManager.LoadScene("upiter");
            N_scena = 0;
        }
    }
}
