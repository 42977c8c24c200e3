/*
 * Runs the game-over screen. On start it pauses GameMode, shows the menu and copies the vending
 * machine's tray count into the score text; Retry reloads the game scene and Quit exits.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class GameOver : MonoBehaviour
{

    public GameObject pauseMenu;
    private GameMode gameMode;
    public Text Score;
    private VendingMachine Vend;

    // Start is called before the first frame update
    void Start()
    {
        gameMode = (GameMode)FindObjectOfType(typeof(GameMode));
        pauseMenu.SetActive(true);
        gameMode.isGamePaused = true;
        Vend = (VendingMachine)FindObjectOfType(typeof(VendingMachine));
        Score.text = Vend.itemsInTray.ToString();

       
    }
    public void Retry ()
    {
        pauseMenu.SetActive(false);
        SceneManager.LoadScene("Vend-etta");
        gameMode.isGamePaused = false;
    }
    public void Quit()
    {
        Application.Quit();
    }
    // Update is called once per frame
    void Update()
    {
        
    }
}
