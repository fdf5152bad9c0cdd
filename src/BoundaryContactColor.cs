using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// Keeps the player inside the camera view. Edge images fade in as the ship nears an edge and fade
/// out when it moves away.
/// </summary>
public class BoundaryContactColor : MonoBehaviour
{

    // Serialize Fields
    public Image boundaryLeft;
    public Image boundaryRight;
    public Image boundaryTop;
    public Image boundaryBottom;

    // Private Fields
    private Rigidbody2D rb2D;

    // Hide In Inspector
    [HideInInspector]
    public bool isBoundaryContact;
    [HideInInspector]
    public bool continueColorChange;



    // Start is called before the first frame update
    void Start()
    {


        // If there is no PlayerController, this throws, Start stops here, rb2D stays null, and
        // FixedUpdate then does nothing.
        rb2D = FindObjectOfType<PlayerController>().GetComponent<Rigidbody2D>();

        //Création des jeux d'images
        try
        {
            // Overrides the Inspector images by scene object name. A missing object is logged, and
            // the finds after it are skipped.
            boundaryLeft = GameObject.Find("BoundaryLeft").GetComponent<Image>();
            boundaryRight = GameObject.Find("BoundaryRight").GetComponent<Image>();
            boundaryTop = GameObject.Find("BoundaryUp").GetComponent<Image>();
            boundaryBottom = GameObject.Find("BoundaryDown").GetComponent<Image>();
        }
        catch(System.Exception e)
        {
            Debug.Log(e);
        }

    }

    // Update is called once per frame
    void FixedUpdate()
    {
        if(rb2D!= null)
        {
            // Direction d'où provient la caméra (ici en z)
            float direction = (transform.position - Camera.main.transform.position).z;

            // Les extremes de la caméra depuis le micro espace ou se trouve le joueur
            float bottomLeftCorner = Camera.main.ViewportToWorldPoint(new Vector3(0.0f, 0.0f, direction)).x;
            // Viewport corners taken at the player's depth give the visible world bounds;
            // direction is the z distance from the camera.
            float bottomRightCorner = Camera.main.ViewportToWorldPoint(new Vector3(1.0f, 0.0f, direction)).x;
            float bottomCorner = Camera.main.ViewportToWorldPoint(new Vector3(0.0f, 0.0f, direction)).y;
            float topCorner = Camera.main.ViewportToWorldPoint(new Vector3(0.0f, 1f, direction)).y;

            // On clamp à l'écran le joueur
            rb2D.position = new Vector3(Mathf.Clamp(rb2D.position.x, bottomLeftCorner+5, bottomRightCorner-5), Mathf.Clamp(rb2D.position.y, bottomCorner + 5, topCorner - 5), 0);

            // Margins: the ship is clamped 5 units inside each edge, counts as in contact within
            // 12, and makes an edge glow within 15. For example, with the left edge at -100, x
            // stays at or above -95 and contact starts below -88.
            if(bottomLeftCorner+12 > rb2D.position.x || bottomRightCorner-12 < rb2D.position.x || bottomCorner+12 > rb2D.position.y || topCorner-12 < rb2D.position.y)
            {
                isBoundaryContact = true;
            }
            else
            {
                isBoundaryContact = false;
            }

            //Si le joueur ne touche pas les bords
            if(!isBoundaryContact && !continueColorChange)
            {
                // Fade-outs start only when no fade is running, because continueColorChange is one
                // flag shared by all four images.
                StartCoroutine(BoundaryLimit(boundaryLeft, -1f, false));
                StartCoroutine(BoundaryLimit(boundaryRight, -1f, false));
                StartCoroutine(BoundaryLimit(boundaryTop, -1f, false));
                StartCoroutine(BoundaryLimit(boundaryBottom, -1f, false));
            } 

            //Si la color change ne continue pas
            if(isBoundaryContact && bottomLeftCorner+15 > rb2D.position.x)
            {
                StartCoroutine(BoundaryLimit(boundaryLeft, 1f, true));
            }
            if(isBoundaryContact && bottomRightCorner-15 < rb2D.position.x)
            {
                StartCoroutine(BoundaryLimit(boundaryRight, 1f, true));
            }
            if(isBoundaryContact && bottomCorner+15 > rb2D.position.y)
            {
                StartCoroutine(BoundaryLimit(boundaryBottom, 1f, true));
            }  
            if(isBoundaryContact && topCorner-15 < rb2D.position.y)
            {
                StartCoroutine(BoundaryLimit(boundaryTop, 1f, true));
            }       

        }
    }


    /// <summary>
    /// Passing the image and the color gradiant for the change
    /// gradiant -1 = negative change in alpha color
    /// gradiant 1 = positive change in alpha color
    /// </summary>
    /// <returns></returns>
    public IEnumerator BoundaryLimit(Image newImage, float newColorGradiant, bool contact)
    {
        // This single flag is shared by every running fade; whichever fade ends first clears it
        // for the others as well.
        continueColorChange = true;
        // Color temporaire pour l'alpha
        Color tmp = newImage.GetComponent<Image>().color;
        // Tant que plus de 0 alpha
        while(continueColorChange && isBoundaryContact == contact)
        {
            Mathf.Clamp(tmp.a, 0f, 0.2f);

            // Alpha moves in steps of 0.032 within [0, 0.2]. Going from clear to full takes 7
            // steps: six give 0.192, and the seventh clamps to 0.2.
            tmp.a += 0.032f*newColorGradiant;
            tmp.a = Mathf.Clamp(tmp.a,0f,0.2f);
            newImage.GetComponent<Image>().color = tmp;

            if(isBoundaryContact == (tmp.a == 0.2f))
            {
                continueColorChange = false;
                break;
            }

            if(tmp.a == 0f || tmp.a == 0.2f)
            {
                continueColorChange = false;
                break;
            }

            // One step per rendered frame, so the fade speed follows the frame rate rather than
            // FixedUpdate.
            yield return new WaitForEndOfFrame();
        }
    }
}
