using UnityEngine;
using UnityEngine.UI;

public class ClosePopupWindow : MonoBehaviour
{
    public Button closeButton;
    public Animator animator;

    // Start is called before the first frame update
    void Start()
    {
        animator = GetComponent<Animator>();
        // Needs a CloseButton child, with a Button on the same object.
        closeButton = GetComponentInChildren<CloseButton>().GetComponent<Button>();

        animator.Play("PopupWindow");

        closeButton.onClick.AddListener(CloseAndDestroyWindow);
    }

    public void CloseAndDestroyWindow()
    {
        animator.Play("ClosePopupWindow");
        // The delay in seconds is the current state's length, so the close animation can play
        // before the window goes.
        Destroy(gameObject, animator.GetCurrentAnimatorStateInfo(0).length);
    }
}
