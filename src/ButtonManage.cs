/*
 * Menu button handlers: Start loads the Level1 scene, and Exit quits the application.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ButtonManage : MonoBehaviour
{
    public void OnClickStart()
    {
        SceneManager.LoadScene("Level1");
    }
    
    public void OnClickExit()
    {
        Application.Quit();
    }
}
