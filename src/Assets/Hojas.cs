/*
 * Once at start, casts a ray down from three units above and one unit behind this object. Over
 * water it spawns the hoja prefab one unit behind; over an obstacle it destroys that obstacle.
 */
using UnityEngine;

public class Hojas : MonoBehaviour
{
    public GameObject hoja;

    // Start is called before the first frame update
    void Start()
    {
        LanzarRayo();
    }

    public void LanzarRayo()
    {
        RaycastHit hit;
        // No length or layer limit, so only the nearest collider below decides.
        if (Physics.Raycast(new Ray(transform.position + Vector3.up * 3 - Vector3.forward, Vector3.down), out hit))
        {
            if (hit.collider.CompareTag("Agua"))
            {
                Instantiate(hoja,transform.position - Vector3.forward,transform.rotation);
                return;
            }else if (hit.collider.CompareTag("obstaculo"))
            {
                Destroy(hit.transform.gameObject);
                return;
            }
        }
    }
}
