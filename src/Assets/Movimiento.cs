/*
 * Drives the player on a grid. W, S, D and A step forward, back and sideways unless a short ray
 * from the graphic meets the obstacle layer, and Update eases the body toward the target cell.
 * Reaching a new furthest row sets the score, asks Mundo for another floor and speeds up time.
 * Touching a coche trigger or standing over water clears vivo, which freezes all movement, and
 * hands the score to GameOverScreen.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Movimiento : MonoBehaviour
{
    /// <summary>
    /// Furthest row reached so far; also sets the score and the time-scale step.
    /// </summary>
    public int carril;
    /// <summary>
    /// Column on x, kept within -4..4 by MoverLados.
    /// </summary>
    public int lateral;
    public Mundo mundo;

    public Transform grafico;
    public LayerMask capaObstaculos;
    public LayerMask capaAgua;
    public float distanciaVista = 1f;
    public Animator animaciones;
    public bool vivo = true;
    public float escalaInicial=0.8f;
    public float tazaIncremento;
    /// <summary>
    /// Current row on z; it can fall back to carril - 3 at most.
    /// </summary>
    private int posicionZ;
    public Vector3 posObjetivo;
    public float velocidad;
    private int Puntos;
    public Text PointsJuego;
    public GameOverScreen GameOverScreen;

    public void Inicio()
    {
        carril =0;
        Puntos = 0;
        vivo = true;
        Time.timeScale = escalaInicial;
        InvokeRepeating("MirarAgua", 1f, 0.5f);
        posicionZ = 0;
        animaciones.SetTrigger("Vivir");
    }
    // Start is called before the first frame update
    void Start()
    {
        Time.timeScale = escalaInicial;
        // Water check starts after 1 s and repeats every 0.1 s.
        InvokeRepeating("MirarAgua", 1f, 0.1f);
        animaciones.SetTrigger("Vivir");
    }

    // Update is called once per frame
    void Update()
    {
        ActualizarPosicion();
        PointsJuego.text = Puntos.ToString() + " POINTS";

        if (Input.GetKeyDown(KeyCode.W))
        {
            Avanzar();
        }
        else if (Input.GetKeyDown(KeyCode.S))
        {
            Retroceder();
        }
        else if (Input.GetKeyDown(KeyCode.D))
        {
            MoverLados(1);
        }
        else if (Input.GetKeyDown(KeyCode.A))
        {
            MoverLados(-1);
        }
        else if (Input.GetKeyDown(KeyCode.Q))
        {
            SceneManager.LoadScene("SampleScene");
        }
    }

    private void OnDrawGizmos()
    {
        Gizmos.color = Color.green;
        // Draws in the editor the same segment MirarAdelante probes.
        Gizmos.DrawLine(grafico.position + Vector3.up * 0.5f, grafico.position + Vector3.up * 0.5f + grafico.forward * 1.3f);
    }

    public void ActualizarPosicion()
    {
        if (!vivo)
        {
            return;
        }
        // Lerp with velocidad * deltaTime closes that fraction of the gap each frame, so the
        // approach slows near the target.
        posObjetivo = new Vector3(lateral, 0f, posicionZ);
        transform.position = Vector3.Lerp(transform.position, posObjetivo, velocidad * Time.deltaTime);
    }

    public void Avanzar()
    {
        if (!vivo)
        {
            return;
        }
        // The graphic turns first because MirarAdelante casts along its forward, so the facing
        // changes even when the step is blocked.
        grafico.eulerAngles = Vector3.zero;

        if (MirarAdelante())
        {
            return;
        }

        posicionZ++;
        animaciones.SetTrigger("Saltar");

        // Only a new best row counts: with carril 5, stepping to 6 sets carril and Puntos to 6,
        // spawns one floor and sets timeScale to escalaInicial + 6 * tazaIncremento.
        if (posicionZ > carril)
        {
            carril = posicionZ;
            Puntos = posicionZ;
            mundo.CrearPiso();
            Time.timeScale = escalaInicial+tazaIncremento * carril;
        }
    }

    public void Retroceder()
    {
        if (!vivo)
        {
            return;
        }
        grafico.eulerAngles = new Vector3(0f, 180f, 0f);

        if (MirarAdelante())
        {
            return;
        }

        // With carril 10 the player can go back from 8 to 7, but not from 7.
        if (posicionZ > carril - 3)
        {
            posicionZ--;
            animaciones.SetTrigger("Saltar");
        }

    }

    public void MoverLados(int cuanto)
    {
        if (!vivo)
        {
            return;
        }
        // cuanto 1 faces +x and -1 faces -x.
        grafico.eulerAngles = new Vector3(0f, 90 * cuanto, 0f);
        if (MirarAdelante())
        {
            return;
        }
        lateral += cuanto;
        animaciones.SetTrigger("Saltar");
        // Clamped after the increment, so at an edge the jump animation still plays without
        // moving.
        lateral = Mathf.Clamp(lateral, -4, 4);
    }

    public bool MirarAdelante()
    {
        RaycastHit hit;
        // Half a unit up, 1.3 units long, and only on capaObstaculos.
        if (Physics.Raycast(new Ray(grafico.position + Vector3.up * 0.5f, grafico.forward), out hit, 1.3f, capaObstaculos))
        {
            return true;
        }

        return false;
    }
    public void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("coche"))
        {
            animaciones.SetTrigger("Morir");
            vivo = false;
            StartCoroutine("Tiempoespera");
            GameOverScreen.Setup(Puntos,vivo);
        }
    }
    public void MirarAgua()
    {
        RaycastHit hit;
        // From one unit above the body, 3 units down, only on capaAgua; the hit must also be
        // tagged Agua.
        if (Physics.Raycast(new Ray(transform.position + Vector3.up,Vector3.down), out hit, 3,capaAgua))
        {
           
            if (hit.collider.CompareTag("Agua"))
            {
                animaciones.SetTrigger("Agua");
                vivo = false;
                StartCoroutine("Tiempoespera");
                GameOverScreen.Setup(Puntos,vivo);
            }

        }
    }
    IEnumerator Tiempoespera()
    {
        yield return new WaitForSeconds(100f);
    }
}
