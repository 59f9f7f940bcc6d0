/*
 * Runs the game's scripts without a screen: the first argument picks the round, a first one-frame
 * wait lets every object's Start run, and each further line of standard input is played as one
 * move. Ornek.Kur clears the engine and lays the objects of either the pepper round or the cup
 * round, keeping that round's main script in aci or kupa. Ornek.Hamle turns a move into key
 * presses, taps or frames, then prints one status line read from the live scene.
 */
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using static System.Math;

Ornek.Kur(args[0]);
Ornek.Hamle("wait 0");
for (string satir; (satir = System.Console.ReadLine()) != null;)
{
    Ornek.Hamle(satir);
}

/// <summary>
/// The host's part: lays what the scene would hold, plays each move in frames of 0.02 s and
/// prints what the player would see.
/// </summary>
public static class Ornek
{
    /// <summary>
    /// After Kur exactly one of these is set, and Hamle picks its moves and its status line by
    /// which one it is.
    /// </summary>
    static Aci aci;
    static bardak kupa;

    static GameObject Nesne(string ad, bool acik = true, float z = 0)
    {
        var o = new GameObject(ad) { transform = { localPosition = new Vector3(0, 0, z) } };
        o.SetActive(acik);
        return o;
    }

    static GameObject Kutu<T>(GameObject o, float x, float y, float z, bool tetik = true) where T : Collider, new()
    {
        var k = o.AddComponent<T>();
        k.isTrigger = tetik;
        k.size = new Vector3(x, y, z);
        return o;
    }

    public static void Kur(string sahne)
    {
        // Invariant culture makes the parsed move numbers and every printed number use a dot,
        // whatever the machine's locale.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        // Reset empties the objects, prefs and input, so a second Kur in the same process starts
        // clean.
        Engine.Reset();
        aci = null;
        kupa = null;
        var kamera = Nesne("Main Camera");
        kamera.tag = "MainCamera";
        kamera.AddComponent<Camera>();
        kamera.AddComponent<AdmobAds>();
        // The shared prefab stays out of the scene, so it shows as [pPrefab] only once a script
        // instantiates it.
        var p = new GameObject("pPrefab", false);
        if (sahne == "pepper")
        {
            // The camera carries a 10 by 12 trigger box, and the solid tiles get OnTriggerExit2D
            // when they leave it.
            aci = Kutu<Collider2D>(kamera, 10, 12, 0).AddComponent<Aci>();
            aci.sıra = new GameObject[4];
            for (int i = 0; i < 16; i++)
            {
                // i / 4 is the row and i % 4 the column, so each of the four row prefabs is made
                // at its first tile.
                aci.sıra[i / 4] ??= new GameObject("sira", false);
                var tas = Kutu<Collider2D>(new GameObject("tas", false), 1, 1, 0, false);
                tas.transform.parent = aci.sıra[i / 4].transform;
                tas.transform.localPosition = new Vector3(i % 4 - 1.5f, 0, 0);
                tas.AddComponent<Renderer>();
                // The pepper lies on the diagonal, with row 0 holding it in column 0 and row 3 in
                // column 3, and the other three tiles of each row are white.
                if (i % 4 == i / 4)
                {
                    tas.AddComponent<Biber_sc>();
                }
                else
                {
                    tas.AddComponent<Beyaz_sc>().pembe = new Material { name = "pembe" };
                }
            }
            aci.Puan = Nesne("Puan").AddComponent<Text>();
            aci.sure = Nesne("sure").AddComponent<Text>();
            aci.bitirpuan = Nesne("bitirpuan").AddComponent<Text>();
            aci.bitirpanel = Nesne("bitirpanel", false);
            aci.pPrefab = p;
            return;
        }
        var o = Kutu<Collider>(Nesne("bardak"), 0.2f, 0.2f, 0.2f, false);
        kupa = o.AddComponent<bardak>();
        kupa.target = o.AddComponent<Rigidbody>();
        o.AddComponent<AudioSource>();
        kupa.teleportSound = new AudioClip { name = "teleport" };
        kupa.kirilma = new AudioClip { name = "kirilma" };
        kupa.panel = Nesne("panel").AddComponent<Image>();
        kupa.bittipanel = Nesne("bittipanel", false).AddComponent<Image>();
        kupa.durdurpanel = Nesne("durdurpanel", false);
        kupa.pPrefab = p;
        Nesne("Sure23").AddComponent<Text>().gameObject.AddComponent<Sure>();
        // The table runs along z from the start spot: Puan covers z 1 to 6, Zemin lies past it.
        Kutu<Collider>(Nesne("basla", true, -2.289f), 1, 1, 1);
        Kutu<Collider>(Nesne("Puan", true, 3.5f), 4, 2, 5);
        Kutu<Collider>(Nesne("Zemin", true, 16), 40, 2, 20);
    }

    /// <summary>
    /// Steps whole 0.02 s frames, at least one: "wait 0.5" gives 25 frames, "wait 30.5" gives 1525,
    /// and "wait 0" still runs one.
    /// </summary>
    static void Kare(double saniye)
    {
        for (int i = 0; i < Max(1, Round(saniye / 0.02)); i++)
        {
            Engine.Step(0.02f);
        }
    }

    /// <summary>
    /// The press and the release fall in two separate frames, so GetKeyDown is seen in the first
    /// and GetKeyUp in the second. The tapped tile gets OnMouseDown and OnMouseUp just before those
    /// frames.
    /// </summary>
    static void Dokun(KeyCode tus, Component tas = null)
    {
        Input.Set(tus, true);
        tas?.gameObject.SendMessage("OnMouseDown");
        Kare(0);
        Input.Set(tus, false);
        tas?.gameObject.SendMessage("OnMouseUp");
        Kare(0);
    }

    public static void Hamle(string satir)
    {
        var s = satir.Split(' ');
        // The lowest pepper in the scene is taken before the move runs. Prefab peppers are out of
        // the scene and are not counted.
        var biber = Object.FindObjectsOfType<Biber_sc>().OrderBy(b => b.transform.position.y).FirstOrDefault();
        if (s[0] == "wait" && s.Length > 1)
        {
            Kare(double.Parse(s[1]));
        }
        else if (satir == "escape")
        {
            Dokun(KeyCode.Escape);
        }
        else if (satir == "signin")
        {
            Social.localUser.authenticated = true;
        }
        else if (aci != null && satir == "tap pepper")
        {
            Dokun(KeyCode.Mouse0, biber);
        }
        else if (aci != null && satir == "tap white")
        {
            // Taps a white tile at that pepper's height, one in the same row.
            Dokun(KeyCode.Mouse0, Object.FindObjectsOfType<Beyaz_sc>().FirstOrDefault(b => Abs(b.transform.position.y - biber.transform.position.y) < 0.01f));
        }
        else if (kupa != null && satir == "start")
        {
            kupa.boolgir();
        }
        else if (kupa != null && s[0] == "swipe" && s.Length > 2)
        {
            // A swipe presses at (400, 200) and lets one frame see the press, then releases at
            // that point moved by the two numbers.
            Input.mousePosition = new Vector3(400, 200, 0);
            Input.Set(KeyCode.Mouse0, true);
            Kare(0);
            Input.mousePosition = new Vector3(400 + float.Parse(s[1]), 200 + float.Parse(s[2]), 0);
            Input.Set(KeyCode.Mouse0, false);
            // Frames run until the cup's velocity is back to zero, then one more.
            do
            {
                Kare(0);
            }
            while (kupa.target.velocity != Vector3.zero);
            Kare(0);
        }
        // Names those of these objects that are active in the scene, so opened panels show in the
        // status.
        var acik = string.Concat(new[] { "bitirpanel", "panel", "bittipanel", "durdurpanel", "pPrefab" }.Where(ad => GameObject.Find(ad) != null).Select(ad => " [" + ad + "]"));
        if (aci != null)
        {
            float y = aci.transform.position.y;
            // Tiles are grouped by their height above the camera, rounded to a tenth, and each row
            // prints four characters for columns 0 to 3, taken from Round(x + 1.5): B for the
            // pepper, o for white, and a dot where the tile is gone. "1.0:oBoo", for example, is a
            // row 1.0 above the camera with its pepper in column 1.
            var satirlar = Object.FindObjectsOfType<MonoBehaviour>().Where(t => t is Biber_sc || t is Beyaz_sc).GroupBy(t => Round(t.transform.position.y - y, 1)).OrderBy(g => g.Key)
                .Select(g => g.Key.ToString("0.0") + ":" + string.Concat(Enumerable.Range(0, 4).Select(j => g.FirstOrDefault(t => Round(t.transform.position.x + 1.5f) == j) switch { Biber_sc => 'B', null => '.', _ => 'o' })));
            System.Console.WriteLine($"{aci.Puan.text} | {aci.sure.text} | rekor {PlayerPrefs.GetInt("biber1rekor")} | {string.Join(" ", satirlar)} |{acik} {aci.bitirpuan.text}");
            return;
        }
        System.Console.WriteLine($"puan {kupa.puan} | {GameObject.Find("Sure23").GetComponent<Text>().text} | rekor {PlayerPrefs.GetInt("bardakrekor")} | bardak {kupa.target.transform.position} |{acik}");
    }
}
