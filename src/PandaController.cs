/*
 * Runs a panda's attack sequence. The first Space press switches cameras, starts the attack track
 * and sets the panda walking forward each frame; any collision stops the walk, makes Liam
 * surrender and triggers the bashing animation. CloseLid and SweepLaptop play the bash clip and
 * drive notebook animations, while holding T keeps Malcolm talking.
 */
using UnityEngine;

public partial class PandaController : MonoBehaviour
{
    public AudioSource notebookAudioSource;
    public AudioClip bashClip;
    public ParticleSystem notebookParticleSystem;
    bool walking, pandaInAction, attacking;
    float speed;
    Animator pandaAnimator;

    // Start is called before the first frame update
    public void Start()
    {
		walking = false;
        pandaInAction = false;
        speed = .75f;
        pandaAnimator = GetComponent<Animator>();
    }

	// Update is called once per frame
	public void Update ()
	{
		// pandaInAction is set false only in Start, so Space starts the sequence once per scene
		// load.
		if (Input.GetKeyDown (KeyCode.Space) && !pandaInAction)
		{
			pandaInAction = true;
			SceneController.SwitchCamera ();
			walking = true;
			pandaAnimator.SetBool ("walking", walking);
			SceneController.PlayAttackTrack ();
		}
		if (walking)
		{
			// Moves along local z by speed times frame time, so about 0.75 units per second.
			transform.Translate(new Vector3(0, 0, Time.deltaTime * speed ));
		}
		if (Input.GetKeyDown (KeyCode.T))
		{
			MalcolmController.Talk ();
		}
		if (Input.GetKeyUp (KeyCode.T))
		{
			MalcolmController.StopTalking ();
		}
	}


	public void OnCollisionEnter(Collision c)
	{
		walking = false;
		pandaAnimator.SetBool("walking", walking);
		LiamController.MakeSurrender ();
		attacking = true;
		pandaAnimator.SetTrigger("bashing");
		
	}
	public void CloseLid ()
	{
		notebookAudioSource.PlayOneShot (bashClip);
		notebookParticleSystem.Play();
		SceneController.SwitchCamera ();
		NotebookController.CloseNotebookLid ();
		pandaAnimator.SetTrigger("sweeping");
	}

	public void SweepLaptop()
	{
		notebookAudioSource.PlayOneShot (bashClip);
		NotebookController.SweepLaptopOffDesk ();
	}
}
