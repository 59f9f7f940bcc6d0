using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The cup round's clock on "Sure23". Once the round is entered it counts bardak's Saat minutes
/// down in its Text and sets bitti at 0 : 00.
/// </summary>
public class Sure : MonoBehaviour
{
    bardak sbilgi;
    public bool bitti;
    float kalan = -1;
    void Start()
    {
        sbilgi = (bardak)GameObject.Find("bardak").GetComponent(typeof(bardak));
    }

    void Update()
    {
        // bardak.Start has set Saat and Saats before the first Update.
        if (kalan < 0)
        {
            kalan = sbilgi.Saat * 60;
            GetComponent<Text>().text = sbilgi.Saats;
        }
        if (sbilgi.oyunagirdi == true && bitti == false)
        {
            kalan -= Time.deltaTime;
            if (kalan <= 0)
            {
                kalan = 0;
                bitti = true;
            }
            GetComponent<Text>().text = ((int)kalan / 60).ToString() + " : " + ((int)kalan % 60).ToString("00");
        }
    }
}
