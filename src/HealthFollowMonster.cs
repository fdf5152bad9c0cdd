/*
 * Shows a UI slider for an enemy's health. Start creates the bar under the scene's Canvas, loading
 * a prefab from Resources when none is assigned. Each frame, Update moves the bar to the screen
 * point just above the enemy and copies currentHp into it.
 */
using UnityEngine;
using UnityEngine.UI;

public class HealthFollowMonster : MonoBehaviour
{
    public GameObject healthBar;
    public GameObject canvas;
    public GameObject instance;
    public float healthBarCorrection;
    public Vector3 monsterPosition;
    public Vector3 barPosition;

    public virtual void Start()
    {
        canvas = GameObject.Find("Canvas");
        if (!healthBar)
        {
            healthBar = Resources.Load<GameObject>("Prefabs/HealthBar");
        }
        instance = Instantiate(healthBar);
        // With false, the bar keeps the prefab's local layout rather than its world placement when
        // it moves under the canvas.
        instance.transform.SetParent(canvas.transform, false);
        monsterPosition = new Vector3(transform.position.x, transform.position.y + healthBarCorrection, transform.position.z);
        instance.GetComponent<Slider>().minValue = 0;
        // The slider runs from 0 to the enemy's full hp, so its fill shows what is left.
        instance.GetComponent<Slider>().maxValue = this.GetComponent<BaseEnemyScript>().hp;
        instance.GetComponent<Slider>().value = this.GetComponent<BaseEnemyScript>().currentHp;
        instance.transform.position = Camera.main.WorldToScreenPoint(monsterPosition);
    }

    public void HealthBar()
    {
        if (gameObject.GetComponent<BaseEnemyScript>().currentHp <= 0)
        {
            Destroy(instance);
        }

        monsterPosition = new Vector3(transform.position.x, transform.position.y + healthBarCorrection, transform.position.z);
        instance.transform.position = Camera.main.WorldToScreenPoint(monsterPosition);
        instance.GetComponent<Slider>().value = this.GetComponent<BaseEnemyScript>().currentHp;
    }

    private void Update()
    {
        HealthBar();
    }
}
