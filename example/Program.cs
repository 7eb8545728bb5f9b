// The host's part (Unity's editor and player): it builds SampleScene and plays typed keys.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Host
{
    /// <summary>
    /// Set by each SampleScene build and read by Teclas and the tests; a rebuild replaces them.
    /// </summary>
    public static Movimiento jugador;
    public static Camara camara;

    static void Main()
    {
        SceneManager.builders["SampleScene"] = SampleScene;
        SceneManager.LoadScene("SampleScene");
        // LoadScene only records the name, and this step builds the scene, so jugador exists
        // before a line with no playable keys reaches Teclas.
        Engine.Step(0.05f);
        for (string linea; (linea = Console.ReadLine()) != null;)
        {
            Console.WriteLine(Teclas(linea));
        }
    }

    // A typed line, played; then what is printed.
    public static string Teclas(string linea)
    {
        // Letters other than W, A, S, D and Q are dropped; each kept letter matches a KeyCode
        // name, so Enum.Parse cannot fail.
        foreach (char tecla in linea.ToUpper().Where("WASDQ".Contains))
        {
            Engine.Step(0.05f, Enum.Parse<KeyCode>(tecla + ""));
            // Each key is one step with it held, then four idle steps: 0.25 s of play.
            Array.ForEach(new int[4], _ => Engine.Step(0.05f));
        }
        // A blank line waits 20 idle steps, one second.
        Array.ForEach(new int[linea == "" ? 20 : 0], _ => Engine.Step(0.05f));
        Vector3 p = jugador.transform.position;
        GameOverScreen panel = jugador.GameOverScreen;
        return $"x {p.x:0.#} z {p.z:0.#}  {jugador.PointsJuego.text}"
            + (panel.gameObject.activeSelf ? $"  GAME OVER {panel.pointsText.text}, {panel.pointsMaxText.text}" : "");
    }

    // A T on a box collider.
    static T Caja<T>(string tag = "Untagged", int layer = 0, Component padre = null, float x = 0, float y = 0, float ancho = 9, bool trigger = false)
        where T : Component, new()
    {
        Collider caja = new GameObject { tag = tag, layer = layer }.AddComponent<Collider>();
        caja.transform.parent = padre?.transform;
        caja.transform.localPosition = new(x, y, 0);
        caja.size = new(ancho, 1, 1);
        caja.isTrigger = trigger;
        // For T = Collider the box itself is returned; otherwise T is added beside it on the same
        // object.
        return caja as T ?? caja.gameObject.AddComponent<T>();
    }

    public static void SampleScene()
    {
        Collider pasto = Caja<Collider>(), carretera = Caja<Collider>(), rio = Caja<Collider>("Agua", 4);
        Collider hoja = Caja<Collider>("Hoja", 4, null, 0, 0.1f, 1);
        // Layer 8 here and layer 4 on rio and hoja are the bits set in capaObstaculos and capaAgua
        // below.
        Caja<Obstaculo>("obstaculo", 8, pasto, 1, 0.5f, 1);
        Caja<Coche>("coche", 0, carretera, -8, 0.5f, 1).velocidad = 3;
        Caja<DevControl>("Untagged", 0, carretera, 9, 0.5f, 1, true);
        Caja<Hojas>("Hoja", 4, rio, 1, 0.1f, 1).hoja = hoja.gameObject;
        // Inactive prefabs are skipped by Engine.Active, so they neither update, collide nor block
        // rays; Instantiate makes active copies.
        Array.ForEach(new[] { pasto, carretera, hoja, rio }, prefab => prefab.gameObject.SetActive(false));
        Caja<Collider>();
        Mundo mundo = new GameObject().AddComponent<Mundo>();
        mundo.pisos = new[] { pasto.gameObject, carretera.gameObject, rio.gameObject };
        mundo.pisosDiferencia = 8;
        mundo.carril = 1;

        // A trigger, so Engine.Step reports its overlaps even with plain boxes.
        jugador = Caja<Movimiento>("Player", 0, null, 0, 0, 1, true);
        jugador.animaciones = jugador.gameObject.AddComponent<Animator>();
        jugador.grafico = jugador.transform;
        jugador.capaObstaculos = new(1 << 8);
        jugador.capaAgua = new(1 << 4);
        jugador.velocidad = 15;
        jugador.tazaIncremento = 0.02f;
        jugador.mundo = mundo;
        camara = new GameObject().AddComponent<Camara>();
        camara.movimiento = jugador;
        camara.velocidad = 2;
        // Parented to the camera, so it stays 5 behind it on z.
        Caja<Destructor>("Untagged", 0, camara, 0, 0, 9, true).transform.localPosition = new(0, 0, -5);

        GameObject panel = new();
        // Hidden at start; Teclas adds the GAME OVER part only while it is active.
        panel.SetActive(false);
        panel.AddComponent<Reset>();
        jugador.PointsJuego = new GameObject().AddComponent<Text>();
        GameOverScreen pantalla = jugador.GameOverScreen = panel.AddComponent<GameOverScreen>();
        pantalla.pointsText = panel.AddComponent<Text>();
        pantalla.pointsMaxText = panel.AddComponent<Text>();
    }
}
