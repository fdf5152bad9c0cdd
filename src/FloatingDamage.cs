/*
 * A spawned popup that, when enabled, finds its Animator and TMP text on itself or a child. It
 * destroys itself one second later unless a CloseButton is present. SetText assigns its text and
 * color.
 */
using UnityEngine;
using TMPro;

public class FloatingDamage : MonoBehaviour
{
    public Animator animator;
    public static TMP_Text damageText;
    public static Color color;

    private float myTime;

    void OnEnable()
    {
        animator = GetComponent<Animator>();
        damageText = GetComponent<TMP_Text>();
		if(damageText == null){
			damageText=GetComponentInChildren<TMP_Text>();
		}
		
		CloseButton closeButton = GetComponent<CloseButton>();
		if(closeButton == null){
			closeButton = GetComponentInChildren<CloseButton>();
		}
		
		if(closeButton == null){
			Destroy(gameObject, 1);
		}
    }

    public void SetText(string newText, Color newColor)
    {
        damageText.text = newText;
        damageText.color = newColor;
    }


}
