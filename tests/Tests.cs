/*
 * Xunit facts play SampleScene through Host.Teclas and compare the printed line, player fields,
 * animator triggers and raycast hits with fixed values. Jugar drives them: for a piso of 0 or more
 * it registers a builder that runs Host.SampleScene and leaves mundo.pisos with only pisos[piso],
 * zeroes the stored record, loads the scene and takes the first step; for -1 it plays on in the
 * running scene. Every fact opens with a new scene, since all the state is static and xunit runs
 * the facts of one class one at a time.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class Tests
{
    static GameObject[] pisos;

    // Unless piso is -1, a new SampleScene of pisos[piso] rows; then lines typed.
    static string Jugar(int piso, params string[] lineas)
    {
        if (piso >= 0)
        {
            SceneManager.builders["SampleScene"] = () =>
            {
                Host.SampleScene();
                pisos = Host.jugador.mundo.pisos;
                // The static pisos keeps all three prefabs so FilasCruzables can swap them back
                // in.
                Host.jugador.mundo.pisos = new[] { pisos[piso] };
            };
            PlayerPrefs.SetInt("PuntajeRecord", 0);
            SceneManager.LoadScene("SampleScene");
            Engine.Step(0.05f);
        }
        // ToList plays every line in order, since LINQ may compute only the last element of a
        // Select over an array.
        return lineas.Select(Host.Teclas).ToList().LastOrDefault();
    }

    [Fact]
    public void UnaCarrera()
    {
        Assert.Equal(("x 0 z 1  1 POINTS", 10, 0.82f), (Jugar(0, "w"), Host.jugador.mundo.carril, Time.timeScale));
        // Tuple parts run left to right, so "aaaaa" starts where "dssss" ended.
        Assert.Equal(("x 0 z -2  1 POINTS", "x -4 z -2  1 POINTS"), (Jugar(-1, "dssss"), Jugar(-1, "aaaaa")));
    }

    [Fact]
    public void ElMundo()
    {
        Jugar(2);
        Physics.Raycast(new Ray(new(0, 3, 8), Vector3.down), out RaycastHit hit);
        Assert.Equal((9, "Agua"), (Host.jugador.mundo.carril, hit.collider.gameObject.tag));
    }

    [Fact]
    public void LaCamara()
    {
        // Each blank line adds 20 idle steps before the camera is read.
        Jugar(0, "ww", "", "", "");
        Assert.Equal(2, Host.camara.transform.position.z, 1);
    }

    [Fact]
    public void PerderConUnCoche()
    {
        Jugar(1);
        PlayerPrefs.SetInt("PuntajeRecord", 5);
        Assert.Equal("x 0 z 1  1 POINTS  GAME OVER 1 POINTS, 5 MAX POINTS", Jugar(-1, "w", "", "", "", "", "as"));
        Assert.Equal("Morir", Host.jugador.animaciones.lastTrigger);
    }

    [Fact]
    public void PerderEnElAgua()
    {
        Assert.EndsWith("GAME OVER 1 POINTS, 1 MAX POINTS", Jugar(2, "w", "", ""));
        Assert.Equal("Agua", Host.jugador.animaciones.lastTrigger);
    }

    [Fact]
    public void EmpezarDeNuevo()
    {
        Jugar(2, "w", "");
        Movimiento m = Host.jugador;
        m.Inicio();
        string nueva = "x 0 z 0  0 POINTS";
        // m.carril and the trigger are read before this Jugar runs, because tuple parts run left
        // to right.
        Assert.Equal((0, "Vivir", true), (m.carril, m.animaciones.lastTrigger, Jugar(-1, "").StartsWith(nueva)));
        Jugar(-1, "q", "w", "", "");
        Assert.Equal((false, 1, nueva, nueva), (m.GameOverScreen.gameObject.activeSelf, PlayerPrefs.GetInt("PuntajeRecord", 0), Jugar(-1, "w"), Jugar(-1, "wq")));
    }

    [Fact]
    public void ElTrafico()
    {
        Jugar(1, "", "", "", "", "", "", "", "");
        Physics.Raycast(new Ray(new(-30, 0.8f, 1), new(1, 0, 0)), out RaycastHit coche);
        Assert.Equal(-8.7, coche.transform.position.x, 1);
        Jugar(0, "wwwwww", "", "", "", "", "");
        Assert.False(Physics.Raycast(new Ray(new(0, 3, 0), Vector3.down), out _));
    }

    [Fact]
    public void FilasCruzables()
    {
        Jugar(2);
        Physics.Raycast(new Ray(new(1, 3, 8), Vector3.down), out RaycastHit hoja);
        Object.Destroy(hoja.transform.gameObject);
        // Each CrearPiso call runs with one prefab in mundo.pisos, in the order rio, pasto, pasto,
        // rio.
        foreach (int piso in new[] { 2, 0, 0, 2 })
        {
            Host.jugador.mundo.pisos = new[] { pisos[piso] };
            Host.jugador.mundo.CrearPiso();
        }
        Assert.Equal("x 1 z 11  11 POINTS", Jugar(-1, "dwwwwwwwwwww"));
    }
}
