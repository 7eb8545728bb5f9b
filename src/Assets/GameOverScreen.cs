/*
 * Shows the game-over panel when the player is dead, prints the score and the best score kept in
 * PlayerPrefs, and reloads the scene on Q.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameOverScreen : MonoBehaviour
{
    public Text pointsText;
    public Text pointsMaxText;
    public int maxpunt;
    public void Setup(int score, bool vivo)
    {
        // Only a dead player opens the panel, but both texts are updated either way.
        if (vivo == false)
        {
            gameObject.SetActive(true);
        }
       

        pointsText.text = score.ToString() + " POINTS";
        maxpunt = PlayerPrefs.GetInt("PuntajeRecord", 0);
        // A missing record reads as 0; it is overwritten only when beaten, e.g. stored 12 and
        // score 15 saves 15.
        if (maxpunt < score)
        {
            maxpunt = score;
            PlayerPrefs.SetInt("PuntajeRecord", maxpunt);
        }

        pointsMaxText.text = maxpunt.ToString() + " MAX POINTS";
    }

      
    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.Q))
        {
            SceneManager.LoadScene("SampleScene");
            SceneManager.LoadScene(SceneManager.GetActiveScene().name);
            gameObject.SetActive(false);
        }
    }
}
