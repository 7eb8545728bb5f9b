using UnityEngine;

public class Camara : MonoBehaviour
{
    public Movimiento movimiento;
    public float velocidad;
    // Update is called once per frame
    private void Update()
    {
        // Eases toward the furthest row reached on z, so stepping back leaves the camera in place.
        transform.position = Vector3.Lerp(transform.position, Vector3.forward * movimiento.carril, velocidad * Time.deltaTime);
    }
}
