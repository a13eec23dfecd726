using UnityEngine;

public partial class NotebookController : MonoBehaviour
{
    static Animator notebookAnimator;
    // Start is called before the first frame update
    void Start()
    {
        notebookAnimator = GetComponent<Animator> ();
    }

	/// <summary>
	/// Triggers stay set until the Animator consumes them, so an early call still fires once the
	/// state allows.
	/// </summary>
	public static void CloseNotebookLid ()
	{
		notebookAnimator.SetTrigger ("closeLid");
	}

	public static void SweepLaptopOffDesk()
	{
		notebookAnimator.SetTrigger ("sweepLaptop");
	}
}
