/*
 * Start hooks six buttons to handlers: one loads the scene named by gameSceneName, one quits, and
 * four swap the visible panel, with both back buttons returning to the main panel.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public partial class MainMenuController : MonoBehaviour
{
    public Button startButton, moreInfoButton, creditsButton, quitButton, creditsBackButton, aboutBackButton;
    /// <summary>
    /// activeMenu must already hold the panel shown at load, because each swap hides it first; if
    /// it is unassigned, the first panel click throws NullReferenceException.
    /// </summary>
    public GameObject mainMenu, creditsMenu, aboutMenu, activeMenu;
    public string gameSceneName;
    // Start is called before the first frame update
    void Start()
    {
        startButton.onClick.AddListener (startGame);
        moreInfoButton.onClick.AddListener (openAboutMenu);
        creditsButton.onClick.AddListener (openCreditsMenu);
        quitButton.onClick.AddListener (quitGame);
        creditsBackButton.onClick.AddListener (openMainMenu);
        aboutBackButton.onClick.AddListener (openMainMenu);
    }

    void startGame()
    {
        SceneManager.LoadScene (gameSceneName);
    }

    void quitGame()
    {
        Application.Quit();
    }

    void openMainMenu()
    {
        activeMenu.SetActive (false);
        mainMenu.SetActive (true);
        // Recording the new panel here is what lets the next swap hide it.
        activeMenu = mainMenu;
    }
    void openCreditsMenu()
    {
        activeMenu.SetActive (false);
        creditsMenu.SetActive (true);
        activeMenu = creditsMenu;
    }

    void openAboutMenu()
    {
        activeMenu.SetActive (false);
        aboutMenu.SetActive (true);
        activeMenu = aboutMenu;
    }
}
