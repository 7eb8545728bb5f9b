/*
 * Any object tagged coche that enters this trigger is moved 20 units back along its local x axis.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class DevControl : MonoBehaviour
{
    public float direccion;
    public void OnTriggerEnter(Collider other)
    {
        
        if (other.CompareTag("coche"))
        {
            other.transform.Translate(-20f, 0f, 0f);
        }
        
         
    }

   
}
