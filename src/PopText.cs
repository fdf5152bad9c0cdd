/*
 * A trigger that pops textToPop in colorToPop over itself when an object tagged Player enters;
 * Awake calls FloatingTextController.Initialize first. DamagePoping shows a number followed by a
 * suffix: 12 and " crit" give "12 crit".
 */
using UnityEngine;

public class PopText : MonoBehaviour
{
    [SerializeField] public string textToPop;
    [SerializeField] public Color colorToPop;
    [SerializeField] public string tagThat;


    public void Awake()
    {
        FloatingTextController.Initialize();
    }

    public void OnTriggerEnter2D(Collider2D other)
    {
        if(other.tag != "Player") return;
        FloatingDamage.color = colorToPop;
        FloatingTextController.CreateFloatingText(colorToPop, textToPop, transform);
    }

    public static void DamagePoping(Color newColor, int theDamage,string textToPop, Transform transform)
    {
        FloatingDamage.color = newColor;
        FloatingTextController.CreateFloatingText(newColor, theDamage.ToString() + textToPop, transform);
        
    }
}
