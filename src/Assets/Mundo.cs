/*
 * Builds the level from randomly chosen floor prefabs, one per unit along world z. carril holds
 * the next free z position.
 */
using UnityEngine;

public class Mundo : MonoBehaviour
{
    public int carril;
    public GameObject[] pisos;
    public int pisosDiferencia;
    // Start is called before the first frame update
    void Start()
    {
        // Start lays pisosDiferencia floors ahead; Movimiento adds one more for each new row
        // reached.
        for(int i=0;i< pisosDiferencia; i++)
        {
            CrearPiso();
        }
    }

   
    public void CrearPiso()
    {
        Instantiate(
            pisos[Random.Range(0,pisos.Length)],
            Vector3.forward * carril,
            Quaternion.identity

            );
        carril++;
    }
}
