/*
 * Stores both cameras and the attack track statically so other scripts' static calls work once
 * Start has run.
 */
using UnityEngine;

public partial class SceneController : MonoBehaviour
{
    static Camera mainCamera, pandaCamera;
    public static AudioSource attackBackgroundTrack;
    // Start is called before the first frame update
    void Start()
    {
        mainCamera = Camera.main;
        mainCamera.enabled = true;
        pandaCamera = GameObject.FindGameObjectWithTag("PandaCamera").GetComponent<Camera>();
        // Starting with only the main camera enabled means each toggle leaves exactly one camera
        // on.
        pandaCamera.enabled = false;
        attackBackgroundTrack = GetComponent<AudioSource>();
    }

    public static void PlayAttackTrack()
    {
        attackBackgroundTrack.Play();
    }

    public static void SwitchCamera ()
    {
        mainCamera.enabled = !mainCamera.enabled;
        pandaCamera.enabled = !pandaCamera.enabled;
    }
}
