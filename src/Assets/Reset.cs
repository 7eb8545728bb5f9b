/*
 * Each frame, pressing W reloads the scene named SampleScene, dropping all current scene state.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Reset : MonoBehaviour
{
    private void Update()
    {
        comienzo();
    }

   

    public void comienzo()
    {
        if (Input.GetKeyDown(KeyCode.W))
        {
            SceneManager.LoadScene("SampleScene");
        }
    }
}
