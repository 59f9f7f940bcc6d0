using UnityEngine;

/// <summary>
/// Pepper tile. Pressing it eats the pepper: a point, the camera moves up a row and a new row is
/// put on top.
/// </summary>
public class Biber_sc : MonoBehaviour
{
    Aci sbilgi;
    void Start()
    {
        sbilgi = (Aci)GameObject.Find("Main Camera").GetComponent(typeof(Aci));
    }

    void Update()
    {
        if (sbilgi.dead == true)
        {
            Destroy(gameObject);
        }
    }
    private void OnMouseDown()
    {
        if (sbilgi.dead == false)
        {
            sbilgi.puan++;
            Destroy(gameObject);
            sbilgi.transform.position = sbilgi.transform.position + new Vector3(0, 2.4f, 0);
            // Four rows stand ahead again, the top one at +5.8 as in Aci.Start.
            GameObject yeni = Instantiate(sbilgi.sıra[UnityEngine.Random.Range(0, 4)]);
            yeni.transform.position = new Vector3(0, sbilgi.transform.position.y - 3.8f + 9.6f, 0);
        }
    }
    void OnTriggerExit2D(Collider2D coli2)
    {
        if (coli2.gameObject.tag == "MainCamera")
        {
            Destroy(gameObject);
        }
    }
}
