/*
 * Runs a flick-to-throw round. A drag measured between mouse press and release becomes a force on
 * target in fırlat, and trigger callbacks for objects named basla, Zemin and Puan set the flags
 * that Update reads. Coming to rest inside Puan scores a point, hitting Zemin plays the breaking
 * sound, and stopping anywhere else resets target to its start spot. Update does nothing until
 * boolgir sets oyunagirdi. The round ends when Sure.bitti is true, after which the ad, score
 * report and final panel run once, guarded by yeter.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SocialPlatforms;
using GooglePlayGames;
using GoogleMobileAds.Api;
using GoogleMobileAds;
using UnityEngine.SceneManagement;
public class bardak : MonoBehaviour
{
    public int rekor;
    public bool carptı = true;
    public bool fırladı;
    public bool bittiB;
    public bool isMouseDrag;
    public bool zemin;
    public bool geldi;
    public float vel;
    public AudioClip teleportSound;
    public AudioClip kirilma;
    public Image panel;
    public Image bittipanel;
    public int puan;
    public int Saat;
    public string puanS;
    public string Saats;
    public GameObject durdurpanel;
    public Rigidbody target;
    public Vector3 mouseSpeed;
    public Vector3 simdimouse;
    public Vector3 oldMouse;
    public bool basıldı;
    Sure sbilgi;
    public bool oyunagirdi;
    public GameObject pPrefab;
    static Action<bool> oz;
    private string leaderboard = "YOUR_CUP_LEADERBOARD_ID";
    public string bannerid = "YOUR_BANNER_AD_UNIT_ID";
    public string Gecisid = "YOUR_INTERSTITIAL_AD_UNIT_ID";
    public bool yeter = true;
    public bool basla = true;


    // Start is called before the first frame update
    void Start()
    {
        rekor = PlayerPrefs.GetInt("bardakrekor");
        PlayGamesPlatform.Activate();
        oyunagirdi = false;

        target.transform.position = new Vector3(0, 0.068f, -2.289f);

        mouseSpeed = new Vector3(0, 0, 0);
        // GameObject.Find returns null when no object named Sure23 exists, and Update would then
        // fail reading bitti.
        sbilgi = (Sure)GameObject.Find("Sure23").GetComponent(typeof(Sure));
        Debug.Log(Screen.width / Screen.height);
        Screen.SetResolution(800, 1280, true);
        Saat = 3;
        Saats = Saat.ToString() + " : 00";
        mouseSpeed = Vector3.zero;


        
    }
    public void boolgir()
    {
        oyunagirdi = true;
    }
    // Update is called once per frame
    void Update()
    {

        if (oyunagirdi == true)
        {
            if (Input.GetKeyDown(KeyCode.Escape) && bittiB == false)
            {
                durdurpanel.SetActive(true);
                Time.timeScale = 0;

            }
            bittiB = sbilgi.bitti;

            if (bittiB == true && yeter == true)
            {
                oyunagirdi = false;
                int rastgele = UnityEngine.Random.Range(0, 500);                
                print("i"+rastgele);
                if (rastgele == 0)
                {
                    Instantiate(pPrefab);
                }
                else
                {
                    Camera.main.GetComponent<AdmobAds>().showInterstatial();
                }

                if (rekor < puan)
                {
                    PlayerPrefs.SetInt("bardakrekor", puan);
                }
                rekor = PlayerPrefs.GetInt("bardakrekor");
                if (Social.localUser.authenticated == true)
                {
                    Social.ReportScore(puan, leaderboard, success =>
                    {

                    });
                }
                bittipanel.gameObject.SetActive(true);
                bittiB = false;
                yeter = false;

            }
            // zemin is raised by the Zemin trigger, which also made target kinematic; here the
            // sound plays once and target is made non-kinematic again.
            if (zemin == true)
            {
                GetComponent<AudioSource>().PlayOneShot(kirilma);
                geldi = false;
                target.isKinematic = false;
                zemin = false;
            }



            puanS = puan.ToString();
            vel = GetComponent<Rigidbody>().velocity.z;
            if (fırladı == false)
            {

                if (Input.GetKeyDown(KeyCode.Mouse0))
                {
                    oldMouse = Input.mousePosition;
                }
                if (Input.GetKeyUp(KeyCode.Mouse0))
                {
                    simdimouse = Input.mousePosition;
                    mouseSpeed = Vector3.zero;
                    // The swipe is press minus release, then its screen y is moved to z; e.g.
                    // pressing at y 200 and releasing at 900 gives z -700, which fırlat turns into
                    // a forward push.
                    mouseSpeed = oldMouse - simdimouse;
                    mouseSpeed.z = mouseSpeed.y;
                    mouseSpeed.y = 0;
                    fırlat();
                    fırladı = true;
                }

            }

            if (vel != 0)
            {
                fırladı = true;

            }
            // A point is counted only when the body has come to rest while inside the Puan
            // trigger; geldi is cleared so it counts once.
            if (geldi == true && vel == 0)
            {
                puan = puan + 1;
                geldi = false;
                GetComponent<AudioSource>().PlayOneShot(teleportSound);
            }


            if (vel == 0)
            {
                if (target.transform.position == new Vector3(this.transform.position.x, this.transform.position.y, -2.289f))
                {
                    mouseSpeed = Vector3.zero;

                    carptı = true;
                    fırladı = false;
                    geldi = false;
                }
            }
            // Stopped anywhere but the start spot, target is put back at its start position and a
            // new throw is allowed.
            if (vel == 0)
            {
                if (target.transform.position != new Vector3(this.transform.position.x, this.transform.position.y, -2.289f))
                {
                    geldi = false;
                    fırladı = false;

                    target.transform.position = new Vector3(0, 0.068f, -2.289f);
                    basla = true;
                    mouseSpeed = Vector3.zero;
                    Debug.Log("dasadssad");

                }
            }



            // mouseSpeed is only consumed by fırlat, which runs earlier in the same frame and
            // zeroes it, so this scaling does not change a throw.
            mouseSpeed *= Time.deltaTime;

        }
    }


    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.name == "basla")
        {
            basla = true;
            fırladı = false;
            carptı = true;
        }
        if (other.gameObject.name == "Zemin")
        {
            geldi = false;
            target.isKinematic = true;
            zemin = true;
        }
        if (other.gameObject.name == "Puan")
        {
            geldi = true;
        }


    }

    /// <summary>
    /// Leaving basla marks the throw as under way; leaving Puan withdraws the pending point.
    /// </summary>
    private void OnTriggerExit(Collider other)
    {
        if (other.gameObject.name == "basla")
        {
            basla = false;
            fırladı = true;
        }
        if (other.gameObject.name == "Puan")
        {
            geldi = false;
        }
    }

    /// <summary>
    /// Normalises the swipe by screen size and flips its sign, so an upward swipe pushes along +z:
    /// with height 1280, z -700 becomes 700 / 1280 × 1750 ≈ 957, and an x drift of -100 on an
    /// 800-wide screen becomes 100 / 800 × 0.2 × 1500 = 37.5.
    /// </summary>
    public void fırlat()
    {
        if (oyunagirdi == true)
        {
            basla = false;
            carptı = false;
            fırladı = true;
            mouseSpeed.y = 0f;

            mouseSpeed.z = mouseSpeed.z / -Screen.height;
            mouseSpeed.x = mouseSpeed.x / -Screen.width;
            mouseSpeed.x = mouseSpeed.x * 0.2f;
            mouseSpeed.z = mouseSpeed.z * 1750f;
            mouseSpeed.x = mouseSpeed.x * 1500;
            Debug.Log(mouseSpeed);
            // ForceMode.Force applies the vector as a continuous force for one physics step, so
            // the resulting speed also depends on the body's mass and the fixed timestep.
            target.AddForce(mouseSpeed, ForceMode.Force);            
            mouseSpeed = Vector3.zero;
        }
    }

   
}
