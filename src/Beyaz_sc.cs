/*
 * A tile that ends the round: releasing the mouse over it sets Aci.dead, and pressing it swaps in
 * the pembe material. It destroys itself once dead is true, or when it leaves the
 * MainCamera-tagged trigger.
 */
using UnityEngine;

public class Beyaz_sc : MonoBehaviour
{
    Aci sbilgi;
    public Material pembe;
    // Start is called before the first frame update
    void Start()
    {
        sbilgi = (Aci)GameObject.Find("Main Camera").GetComponent(typeof(Aci));

    }

    // Update is called once per frame
    void Update()
    {
        if (sbilgi.dead == true)
        {
            Destroy(gameObject);
        }
    }
    private void OnMouseUp()
    {
        if (sbilgi.dead == false)
        {
            sbilgi.dead = true;
            Debug.Log("BEYAZBASILDI");
        }
    }
    private void OnMouseDown()
    {
        GetComponent<Renderer>().material = pembe;
    }
    void OnTriggerExit2D(Collider2D coli2)
    {

        if (coli2.gameObject.tag == "MainCamera")
        {
            Destroy(gameObject);
        }
    }
}
