using UnityEngine;
using UnityEngine.UI;

public class PlayerUI : MonoBehaviour
{
    public Text healthText, pointsText;

    void Awake()
    {
        GetComponent<Combat>().playerUI = this;
        GetComponent<DamageHandler>().playerUI = this;
    }

    public void UpdateHealthUI(float health)
    {
        healthText.text = health.ToString();
    }

    public void UpdatePointsUI(float points)
    {
        pointsText.text = points.ToString();
    }
}
