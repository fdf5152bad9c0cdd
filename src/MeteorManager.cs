using System.Collections;
using UnityEngine;

/*
* Fait apparaître des météores juste à droite de l'écran, de plus en plus souvent avec la difficulté.
* Sur l'objet GameController (qui l'arrête au GameOver).
*/
public class MeteorManager : MonoBehaviour
{
    public GameObject[] meteors;
    [Header("Temps entre deux météores, et son minimum")]
    public float spawnDelay = 3f;
    public float minimumDelay = 0.5f;
    [Header("Chaque palier de difficulté retire ce temps au délai")]
    public float delayStep = 0.25f;
    public int difficulty;
    [Header("Distance hors écran et hauteurs d'apparition (0 bas, 1 haut de la vue)")]
    public float margin = 2f;
    public float minHeight = 0.1f;
    public float maxHeight = 0.9f;

    void Start()
    {
        StartCoroutine(SpawnMeteors());
    }

    IEnumerator SpawnMeteors()
    {
        while (true)
        {
            yield return new WaitForSeconds(spawnDelay);
            SpawnMeteor();
        }
    }

    /// <summary>
    /// Instantiates a random meteor just off the right edge of the camera view, at a random height,
    /// at the player's depth.
    /// </summary>
    void SpawnMeteor()
    {
        Camera cam = Camera.main;
        float z = GetComponent<GameController>().startPosition.z;
        Vector3 position = cam.ViewportToWorldPoint(new Vector3(1f, Random.Range(minHeight, maxHeight), z - cam.transform.position.z));
        position.x += margin;
        position.z = z;
        Instantiate(meteors[Random.Range(0, meteors.Length)], position, Quaternion.identity);
    }

    public void IncreaseDifficulty()
    {
        difficulty++;
        spawnDelay = Mathf.Max(minimumDelay, spawnDelay - delayStep);

        FloatingTextController.CreateFloatingScoreMax(Color.red, OptionManager.instance.Translation("global.increase_difficulty"), transform);
    }
}
