/*
 * Loads one Effect per data row of a comma-separated asset into a list that other code indexes by
 * card ID, as DrawCard.useCard does when checking IsComsume. Awake publishes the instance and
 * Start fills the list.
 */
using System.Collections.Generic;
using UnityEngine;
using System.IO;     //引入文件操作命名空间
using System;


public class EffectDataManager : MonoSingleton<EffectDataManager>
{
    public static EffectDataManager Instance;
    public List<Effect> effects = new List<Effect>();
    public TextAsset cardEffectData;
    private void Awake()
    {
        Instance = this;
    }
    void Start()
    {
        LoadEffectData();
    }
    /// <summary>
    /// The effect list's index equals the row order after skipped "#" lines; each data row needs
    /// eleven fields, and empty lines, such as a trailing one, are skipped.
    /// </summary>
    public void LoadEffectData() //读取效果csv
    {
        string[] linesData = cardEffectData.text.Split('\n');
        foreach (string LineData in linesData)
        {
            string[] LineTextDataList = LineData.Split(',');
            Effect code;
            if (LineTextDataList[0] == "#" || LineData.Trim() == "")
            {
                continue;
            }
            else
            {
                // Field 0 is never read, so it can hold any label; fields 1 to 10 must parse as
                // integers or int.Parse throws.
                code.attackCount = int.Parse(LineTextDataList[1]);
                code.attackNumber = int.Parse(LineTextDataList[2]);
                code.shieldCount = int.Parse(LineTextDataList[3]);
                code.shieldNumber = int.Parse(LineTextDataList[4]);
                code.setBrokenNumnber = int.Parse(LineTextDataList[5]);
                code.drawCardNumber = int.Parse(LineTextDataList[6]);
                code.SANSet = int.Parse(LineTextDataList[7]);
                code.setWoundNumber = int.Parse(LineTextDataList[8]);
                code.BloodNumber = int.Parse(LineTextDataList[9]);
                // DrawCard treats 0 as returning the card to the discard pile and any other value
                // as removing it from the battle.
                code.IsComsume = int.Parse(LineTextDataList[10]);
                effects.Add(code);
            }
        }
    }
}
