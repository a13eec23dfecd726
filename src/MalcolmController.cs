using UnityEngine;

public partial class MalcolmController : MonoBehaviour
{
	static Animator malcolmAnimator;

	// Start is called before the first frame update
	public void Start ()
	{
		malcolmAnimator = GetComponent<Animator> ();
	}

	public static void Talk ()
	{
		// Static access needs one Malcolm in the scene whose Start has already run.
		malcolmAnimator.SetBool ("talking", true);
	}
	/// <summary>
	/// Called on T key release, so the talking bool stays true only while T is held.
	/// </summary>
	public static void StopTalking ()
	{
		malcolmAnimator.SetBool ("talking", false);
	}
}
