/*
 * Moves this object along its local x axis each frame, at velocidad units per second.
 */
using UnityEngine;

public class Coche : MonoBehaviour
{
    public float velocidad;

    private void Update()
    {
        transform.Translate(velocidad * Time.deltaTime,0f,0f);
    }
}
