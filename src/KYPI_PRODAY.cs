/*
 * Runs a trade menu for three resources kept in data's statics. InputMenu picks a resource,
 * copying its stock and prices and clearing the order; pokypka or prodaga then sets buy or sell
 * mode, and pluseSumm and minusSumm size the order. Zacaz shows the processing objects and hides
 * klik_stop, and Polycenie, called from Dbatton, applies the order to data and restores them.
 */
using UnityEngine;
using UnityEngine.UI;


public class KYPI_PRODAY : MonoBehaviour
{
    public int tovar;
    public int prise_buy;
    public int prise_sell;
    public int prise_ruda_buy=20;
    public int prise_ruda_sell = 16;
    public int prise_gas_buy = 30;
    public int prise_gas_sell = 11;
    public int prise_Benz_buy = 50;
    public int prise_Benz_sell = 40;
    public int zakaz;
    public Text text1;
    public Text text_r_b;
    public Text text_r_s;
    public Text text_g_b;
    public Text text_g_s;
    public Text text_b_b;
    public Text text_b_s;
    /// <summary>
    /// q holds the mode: 0 none, 1 buy (pokypka), 2 sell (prodaga). w holds the resource that
    /// InputMenu picked: 1 ruda, 2 gas, 3 toplivo.
    /// </summary>
    public int q;
    public int w;
    public GameObject gm;
    public GameObject klik_stop;
    public GameObject obrabotka;
    public void InputMenu(int value)
    {
        // Value 0 only clears the mode, so w, the prices and zakaz stay; values outside 0 to 3
        // change nothing.
        if (value == 0) { q = 0; }
        // Stock is copied into tovar here, and Polycenie brings it up to date after each order.
        if (value == 1) { tovar = data.ruda;
                            prise_buy = prise_ruda_buy;
                            prise_sell = prise_ruda_sell;
                            w = 1;
                            q = 0;
                            zakaz = 0;}
        if (value == 2) { tovar = data.gas;
                            prise_buy = prise_gas_buy;
                            prise_sell = prise_gas_sell;
                            w = 2;
                            q = 0;
                            zakaz = 0;}
        if (value == 3) { tovar = data.toplivo;
                            prise_buy = prise_Benz_buy;
                            prise_sell = prise_Benz_sell;
                            w = 3;
                            q = 0;
                            zakaz = 0;
        }
    }

    public void pokypka() { q = 1; zakaz = 0; }

    public void prodaga() { q = 2; zakaz = 0;}
    public void pluseSumm()
    {
        // Buying grows the order only while its full cost stays affordable: with 100 money and
        // ruda at 20, zakaz stops at 5, since 6 would cost 120. Selling stops when zakaz reaches
        // tovar.
        if (data.money - prise_buy * (zakaz + 1) >= 0 & q == 1) { zakaz++; }
        else if (tovar - zakaz > 0 & q == 2){zakaz++;}
        
    }

    public void minusSumm()
    {
        if (zakaz >= 1)
        {
            zakaz--;
        }
        
    }

    public void Zacaz()
    {
        gm.SetActive(true);
        klik_stop.SetActive(false);
        obrabotka.SetActive(true);
    }

    public void Polycenie()
    {
        // Each branch needs both a mode and a resource; with q or w at 0 none runs and the order
        // is simply dropped. Selling 3 ruda at 16 adds 48 money.
        if (q == 1 & w == 1) { data.money -= prise_buy * zakaz; data.ruda+=zakaz; tovar = data.ruda; }
        else if (q == 1 & w == 2) { data.money -= prise_buy * zakaz; data.gas += zakaz; tovar = data.gas; }
        else if (q == 1 & w == 3) { data.money -= prise_buy * zakaz; data.toplivo += zakaz; tovar = data.toplivo; }


        else if (q == 2 & w == 1) { data.money += prise_sell * zakaz; data.ruda -= zakaz; tovar = data.ruda; }
        else if (q == 2 & w == 2) { data.money += prise_sell * zakaz; data.gas -= zakaz; tovar = data.gas; }
        else if (q == 2 & w == 3) { data.money += prise_sell * zakaz; data.toplivo -= zakaz; tovar = data.toplivo; }


        zakaz = 0;

        klik_stop.SetActive(true);
        obrabotka.SetActive(false);
    }
    void Start()
    {
        
    }

    void Update()
    {
        // The six price texts are refreshed every frame along with the order size.
        text1.text = zakaz.ToString();
        text_r_b.text = prise_ruda_buy.ToString();
        text_g_b.text = prise_gas_buy.ToString();
        text_r_s.text = prise_ruda_sell.ToString();
        text_g_s.text = prise_gas_sell.ToString();
        text_b_b.text = prise_Benz_buy.ToString();
        text_b_s.text = prise_Benz_sell.ToString();
    }
}
