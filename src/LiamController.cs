using UnityEngine;

public partial class LiamController : MonoBehaviour
{
    static Animator liamAnimator;
    // Start is called before the first frame update
    void Start()
    {
        // Cached in a static field, so MakeSurrender acts on whichever instance ran Start last.
        liamAnimator = GetComponent<Animator> ();
    }

	public static void MakeSurrender ()
	{
        liamAnimator.SetTrigger ("surrender");
	}
}
