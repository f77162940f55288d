/*
 * Mirrors the player's health from PlayerManager onto a text label and a fill image, refreshing
 * every frame.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class PlayerBloodControl : MonoBehaviour
{
    public TextMeshProUGUI HPShow;
    public Image HP;
    private float hp;
    private float maxHP;
    void Start()
    {
        hp = PlayerManager.Instance.HP;
        maxHP= PlayerManager.Instance.maxHP;
    }

    // Update is called once per frame
    void Update()
    {
        UpdateHPShow();
    }


    public void UpdateHPShow()
    {
        hp = PlayerManager.Instance.HP;
        maxHP = PlayerManager.Instance.maxHP;
        HPShow.text = hp.ToString() + "/" + maxHP.ToString();
        // With HP 45 of 60 the fill is 0.75.
        HP.fillAmount = hp / maxHP;
    }

    /// <summary>
    /// Refreshes only the cached values without touching the text or fill, so the display changes
    /// on the next Update.
    /// </summary>
    public void reSetBloodShow()
    {
        hp = PlayerManager.Instance.HP;
        maxHP= PlayerManager.Instance.maxHP;
    }
}
