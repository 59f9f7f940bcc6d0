/*
 * Runs a 60-second round. Start stacks four randomly picked prefabs from sıra in front of the
 * camera. Update refreshes the countdown and score texts, saves any new best under biber1rekor,
 * starts the countdown on the first mouse press while not dead, and sets dead once it drops below
 * zero. dead is public and tile scripts such as Beyaz_sc also set it; the first frame it is true
 * runs the end block once, guarded by oneTime.
 */
using System;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityEngine.UI;
using GooglePlayGames;
using GoogleMobileAds.Api;
using GoogleMobileAds;

public class Aci : MonoBehaviour
{
    // Start is called before the first frame update
    public GameObject[] sıra;
    int randomsıra;
    public GameObject bitirpanel;
    public bool dead;
    float vely;
    public int puan;
    public Text Puan;
    public Text sure;
    public Text bitirpuan;
    public bool basıldı;
    int rekor;
    /// <summary>
    /// sayim counts down in seconds from 60; sayimi is its truncated whole value that the sure text
    /// shows, e.g. 59.7 shows 59.
    /// </summary>
    float sayim = 60;
    int sayimi = 60;
    bool oneTime;
    bool baslat;
    public GameObject pPrefab;

    static Action<bool> ox;
    public string bannerid = "YOUR_BANNER_AD_UNIT_ID";
    public string Gecisid = "YOUR_INTERSTITIAL_AD_UNIT_ID";
    private string leaderboard = "YOUR_PEPPER_LEADERBOARD_ID";
    void Start()
    {

        Time.timeScale = 1f;
        rekor = PlayerPrefs.GetInt("biber1rekor");

        // The int overload of Random.Range excludes 4, so the index is 0 to 3 and sıra needs at
        // least four entries.
        randomsıra = UnityEngine.Random.Range(0, 4);
        GameObject clone1 = Instantiate(sıra[randomsıra]);
        // Rows are 2.4 units apart, starting 1.4 below the camera; with the camera at y 0 they
        // land at -1.4, 1.0, 3.4 and 5.8.
        clone1.transform.position = new Vector3(0, transform.position.y - 3.8f + 2.4f, 0);

        randomsıra = UnityEngine.Random.Range(0, 4);
        GameObject clone2 = Instantiate(sıra[randomsıra]);
        clone2.transform.position = new Vector3(0, transform.position.y - 3.8f + 4.8f, 0);

        randomsıra = UnityEngine.Random.Range(0, 4);
        GameObject clone3 = Instantiate(sıra[randomsıra]);
        clone3.transform.position = new Vector3(0, transform.position.y - 3.8f + 7.2f, 0);

        randomsıra = UnityEngine.Random.Range(0, 4);
        GameObject clone4 = Instantiate(sıra[randomsıra]);
        clone4.transform.position = new Vector3(0, transform.position.y - 3.8f + 9.6f, 0);

    }

    // Update is called once per frame
    void Update()
    {
        sure.text = sayimi.ToString() + "sn";
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.LoadLevel("sahne0");
        }
        Puan.text = puan.ToString() + " Tane Aci Yediniz.";
        if (rekor < puan)
        {
            PlayerPrefs.SetInt("biber1rekor", puan);
            rekor = puan;
        }
        if (dead == true && oneTime == false)
        {

            Time.timeScale = 1;
            // Only a roll of 0, one chance in 500, spawns pPrefab; every other roll shows the
            // interstitial instead.
            int rastgele = UnityEngine.Random.Range(0, 500);
            if (rastgele == 0)
            {
                Instantiate(pPrefab);
            }
            else
            {
                Camera.main.GetComponent<AdmobAds>().showInterstatial();
            }

            if (Social.localUser.authenticated == true)
            {
                Social.ReportScore(puan, leaderboard, success =>
                {

                });
            }



            bitirpanel.SetActive(true);
            bitirpuan.text = "Toplamda " + puan.ToString() + " Tane Aci Yediniz.Tebrikler";
            oneTime = true;

        }
        if (Input.GetKey(KeyCode.Mouse0) && dead == false)
        {
            baslat = true;

        }
        if (baslat)
        {
            sayim -= Time.deltaTime;
            sayimi = (int)sayim;

        }
        if (sayim< 0)
        {
            dead = true;
            baslat = false;
        }
    }
   
}
