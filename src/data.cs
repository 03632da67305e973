using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds the player's stock and money in statics, so every scene and script reads the same values.
/// </summary>
public class data : MonoBehaviour
{
   public static int ruda;
    public static int gas;
    /// <summary>
    /// The money of a first run: Load keeps 100 while nothing is saved yet.
    /// </summary>
    public static int money = 100;
    public static int toplivo;
    public Text textruda;
    public Text textgas;
    public Text textmany;
    public Text texttoplivo;
    public  int r;
    public int g;
    public int t;
    public int m;
    static bool loaded;
    void Start()
    {
        // The statics outlive a scene, so only the first scene of a run loads the saved values.
        if (!loaded) { Load(); loaded = true; }
    }
    public void Add_gas()
    {
        gas++;
    }
    public void Add_ruda()
    {
        ruda++;
    }
    /// <summary>
    /// Saving happens only on application quit, so values changed before a crash are not stored.
    /// </summary>
    public void Save()
    {
        PlayerPrefs.SetInt("ruda", ruda);
        PlayerPrefs.SetInt("gas", gas);
        PlayerPrefs.SetInt("many", money);
        PlayerPrefs.SetInt("toplivo", toplivo);
    }

    public void Load()
    {
        ruda = PlayerPrefs.GetInt("ruda");
        gas = PlayerPrefs.GetInt("gas");
        money = PlayerPrefs.GetInt("many", 100);
        toplivo = PlayerPrefs.GetInt("toplivo");
    }
    void Update()
    {
        textruda.text = ruda.ToString();
        textgas.text = gas.ToString();
        textmany.text = money.ToString();
        texttoplivo.text = toplivo.ToString();
        // Copies the statics into instance fields each frame so they can be seen in the Inspector.
        r = ruda;
        g = gas;
        m = money;
        t = toplivo;
    }
    private void OnApplicationQuit()
    {
        Save();
    }
}
