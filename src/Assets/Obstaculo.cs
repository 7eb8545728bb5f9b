/*
 * Once at start, casts a ray down from three units above and one unit behind this object. It
 * destroys this object if the nearest hit is tagged Hoja.
 */
using UnityEngine;

public class Obstaculo : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        LanzarRayo();
    }
   
    public void LanzarRayo()
    {
        RaycastHit hit;
        if (Physics.Raycast(new Ray(transform.position + Vector3.up * 3 - Vector3.forward, Vector3.down), out hit))
        {
            if (hit.collider.CompareTag("Hoja"))
            {
                Destroy(gameObject);
            }
        }
    }
}
