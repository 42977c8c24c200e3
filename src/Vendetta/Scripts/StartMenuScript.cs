using UnityEngine;
using UnityEngine.SceneManagement;
public class StartMenuScript : MonoBehaviour
{
    public GameObject StartMenu;

    // Start is called before the first frame update
    void Start()
    {
        StartMenu.SetActive(true);
    }
    public void Play()
    {
        // The scene is loaded by name, so it must be in the build settings.
        SceneManager.LoadScene("Vend-etta");
        StartMenu.SetActive(false);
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
