using UnityEngine;

/*
* Classe mère des scripts du jeu : accès aux inputs, décompte de timer et couleur des sprites
*/
public abstract class AbstractMonobehaviour : MonoBehaviour
{
    // L'InputManager de l'objet __App, gardé entre les scènes
    public InputManager inputs;

    public virtual void Start()
    {
        inputs = InputManager.instance != null ? InputManager.instance : FindObjectOfType<InputManager>();
    }

    /// <summary>
    /// Counts a timer down by this frame's time and returns the new value.
    /// </summary>
    public float Timer(float timer)
    {
        return timer - Time.deltaTime;
    }

    /// <summary>
    /// Tints every sprite of this object and of its children.
    /// </summary>
    public void setSpritesColor(Color color)
    {
        SpriteHelper.ChangeGameObjectSpritesColor(gameObject, color);
    }
}
