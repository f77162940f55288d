/*
 * Mirrors an enemy's health onto a text label and a fill image. It re-reads EnemyBase every frame,
 * so the bar follows damage without being told.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class BloodControl : MonoBehaviour
{
    public EnemyBase EnemyBase;

    public TextMeshProUGUI HPShow;

    public Image HP;

    public float hp;
    public float maxHp;

    
    void Start()
    {
        hp = EnemyBase.hp;
        maxHp= EnemyBase.maxHp;
    }

    // Update is called once per frame
    void Update()
    {
        UpdateHPShow();
    }

    
    public void UpdateHPShow()
    {
        hp = EnemyBase.hp;
        maxHp = EnemyBase.maxHp;
        HPShow.text = hp.ToString()+"/"+ maxHp.ToString();
        // The fill is the ratio hp/maxHp, so 30 of 40 gives 0.75.
        HP.fillAmount =hp/maxHp;
    }
}
