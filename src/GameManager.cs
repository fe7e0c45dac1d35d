/*
 * Checks every frame for the end of a level. When the player object is gone, it clears the scene,
 * shows a loss message and reloads the scene on R. When the Enemies transform has no children, it
 * latches a win that clears the scene and loads the next level on N. Both end states destroy every
 * GameObject except the camera, canvas, text, event system, manager and Enemies objects, which are
 * kept by name.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameManager : MonoBehaviour
{
    public GameObject player;
    public Transform enemies;
    public Text displayText;
    public Text displayText2;
    public int LevelNumber;
    /// <summary>
    /// Once set, this stays true until a scene loads, so later frames skip both the lose branch and
    /// the enemy count check.
    /// </summary>
    private bool playerVic = false;

    private void Update()
    {
        // Every GameObject in the scene is gathered each frame, because either end state may need
        // to clear them.
        GameObject[] objList = FindObjectsOfType<GameObject>();
        if (player == null && !playerVic)
        {
            Debug.Log("Looooooooser");
            for (int i = 0; i < objList.Length; i++)
            {
                if (objList[i].name != "Main Camera" && objList[i].name != "Canvas" && objList[i].name != "Text" && objList[i].name != "EventSystem" && objList[i].name != "Text2" && objList[i].name != "GameManager" && objList[i].name != "Enemies")
                {
                    Destroy(objList[i]);
                }
            }
            displayText.text = "You Lose :(";
            displayText2.text = "Press R To Restart";
            if (Input.GetKeyDown(KeyCode.R))
            {
                SceneManager.LoadScene(SceneManager.GetActiveScene().name);
            }
        }
        else if (enemies.childCount == 0 && !playerVic)
        {
            playerVic = true;
        }
        
        if(playerVic == true)
        {
            for (int i = 0; i < objList.Length; i++)
            {
                if (objList[i].name != "Main Camera" && objList[i].name != "Canvas" && objList[i].name != "Text" && objList[i].name != "EventSystem" && objList[i].name != "Text2" && objList[i].name != "GameManager" && objList[i].name != "Enemies")
                {
                    Debug.Log(objList[i]);
                    Destroy(objList[i]);
                }
            }
            displayText.text = "You Win :)";
            displayText2.text = "Press N To Continue";
            if(Input.GetKeyDown(KeyCode.N))
            {
                // Level 7 returns to the Title scene; for example, level 3 loads Level4.
                if (LevelNumber + 1 == 8)
                {
                    SceneManager.LoadScene("Title");
                } else
                {
                    SceneManager.LoadScene("Level" + (LevelNumber +1));
                }
            }
        }
    }
    
}
