/*
 * Drives the Animator's move bool: open sets it, close clears it, and Start clears it first.
 */
using UnityEngine;

public class INFAOPCL : MonoBehaviour
{
    public Animator anim;
    public void open()
    {
        anim.SetBool("move", true);
    }
    public void close()
    {
        anim.SetBool("move", false);
    }
    private void Start()
    {
        anim.SetBool("move", false);
    }
}
