using UnityEngine;
using UnityEngine.SceneManagement;

public partial class PauseMenu : MonoBehaviour
{
    public GameObject pauseMenu;
    bool isPaused, isAttackTrackPaused;
    AudioSource pauseMenuTrack;
    // Start is called before the first frame update
    public void Start()
    {
        isPaused = false;
        isAttackTrackPaused = false;
        pauseMenuTrack = GetComponent<AudioSource>();
        Time.timeScale = 1;
    }

    // Update is called once per frame
    public void Update()
    {
		if (Input.GetKeyDown (KeyCode.Escape))
		{
			TogglePauseMovie ();
		}
    }

	public void ResumeMovie ()
	{
        TogglePauseMovie ();
	}

	public void TogglePauseMovie ()
    {
		// isAttackTrackPaused is never cleared, so after one pause every later resume unpauses the
		// track.
		if (isPaused)
		{
			if (isAttackTrackPaused)
			{
                SceneController.attackBackgroundTrack.UnPause ();
            }
			pauseMenuTrack.Stop ();
			Time.timeScale = 1;
		}
        else
		{
			if (SceneController.attackBackgroundTrack.isPlaying)
			{
				SceneController.attackBackgroundTrack.Pause ();
				isAttackTrackPaused = true;
			}
            
            pauseMenuTrack.Play ();
			Time.timeScale = 0;
		}
        // Runs before isPaused flips, so the menu is shown when pausing and hidden when resuming.
        pauseMenu.SetActive(!isPaused);
        isPaused = !isPaused;
    }

	public void QuitToMainMenu ()
    {
        pauseMenuTrack.Stop();

		// sceneCount counts loaded scenes; with only one loaded, this always loads scene 0, the main menu.
		SceneManager.LoadScene((SceneManager.GetActiveScene().buildIndex + 1) % SceneManager.sceneCount);
		
    }
}
