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
                Host.jugador.mundo.pisos = new[] { pisos[piso] };
            };
            PlayerPrefs.SetInt("PuntajeRecord", 0);
            SceneManager.LoadScene("SampleScene");
            Engine.Step(0.05f);
        }
        return lineas.Select(Host.Teclas).ToList().LastOrDefault();
    }

    [Fact]
    public void UnaCarrera()
    {
        Assert.Equal(("x 0 z 1  1 POINTS", 10, 0.82f), (Jugar(0, "w"), Host.jugador.mundo.carril, Time.timeScale));
        Assert.Equal(("x 0 z -2  1 POINTS", "x -4 z -2  1 POINTS"), (Jugar(-1, "dssss"), Jugar(-1, "aaaaa")));
    }
}
