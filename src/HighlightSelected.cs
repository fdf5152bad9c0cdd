/*
 * Gives a selected HUD element an animated outline. On selection, SelectThis puts a fresh copy of
 * highlightMaterial on the element's Image, enables any OutlineGlow and starts a coroutine that
 * sets the copy's outline colour and thickness every frame. Deselection clears the Image's
 * material, disables OutlineGlow, stops the coroutine and destroys the copy.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/*
* Class permettant de gérer des effets spéciaux sur certains abjets du HUD lorsqu'ils sont sélectionnés
*/
public class HighlightSelected : AbstractMonobehaviour, ISelectHandler, IDeselectHandler
{
    public bool autoSelect;
    public float glowSpeed = 1f;
    [ColorUsage(true, true)]
    public Color color = Color.white;
    public Material highlightMaterial;
    public Selectable button;
    public AnimationCurve glowCurve;

    private Material m_Material;
    private Image m_Image;
    private Coroutine glowRoutine;

    // Use this for initialization
    public void OnEnable()
    {
        if (autoSelect)
        {
            // With autoSelect set, the element takes selection as soon as it is enabled, which
            // needs an active EventSystem.
            EventSystem.current.SetSelectedGameObject(gameObject);
        }
        m_Image = GetGUIImage();
        m_Material = m_Image.material;
        button = GetComponent<Selectable>();
    }

    //Called when disabled
    public void OnDisable()
    {
    }

    public void OnSelect(BaseEventData eventData)
    {
        SelectThis();
    }

    public void SelectThis()
    {
        // A new copy per selection keeps the animated values off the shared highlightMaterial
        // asset.
        m_Material = Instantiate(highlightMaterial);
        GetGUIImage().material = m_Material;
        if (GetComponent<OutlineGlow>() != null)
        {
            GetComponent<OutlineGlow>().enabled = true;
        }
        glowRoutine = StartCoroutine(AnimateProperties(m_Material));
    }

    public void OnDeselect(BaseEventData eventData)
    {
        m_Image.material = null;
        if (GetComponent<OutlineGlow>() != null)
        {
            GetComponent<OutlineGlow>().enabled = false;
        }
        if (glowRoutine != null)
        {
            StopCoroutine(glowRoutine);
            glowRoutine = null;
            // The copy made at selection goes with it.
            Destroy(m_Material);
        }
    }

    IEnumerator AnimateProperties(Material m_Material)
    {
        while (true)
        {
            // Real time is used, so the glow keeps running while timeScale is 0. With glowSpeed 2,
            // the curve is read at 6 three seconds in.
            float value = glowCurve.Evaluate(Time.realtimeSinceStartup * glowSpeed);
            m_Material.SetColor("_OutlineColor", color);
            m_Material.SetFloat("_OutlineThickness", value);
            yield return new WaitForEndOfFrame();
        }
    }

    /*
* Méthode permettant de récupérer l'image du composant
*/
    Image GetGUIImage()
    {
        // Prefers an Image on this object and falls back to the first one in its children, storing
        // the result in m_Image as well.
        m_Image = GetComponent<Image>();

        if (m_Image == null)
        {
            m_Image = GetComponentInChildren<Image>();
        }

        return m_Image;
    }
}
