using UnityEngine;
using UnityEngine.SceneManagement;

public class Reset : MonoBehaviour
{
   

   

    public void comienzo()
    {
        if (Input.GetKeyDown(KeyCode.W))
        {
            SceneManager.LoadScene("SampleScene");
        }
    }
}
