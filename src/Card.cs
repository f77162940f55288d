/*
 * Card data types: a base card with ID, name and cost, plus attack and defence subclasses that
 * each add an effect text.
 */
using UnityEngine;


//基础卡类
public class Card //基类 
{
    public int ID;
    public string name;
    public int cost;
    /// <summary>
    /// Parameter order is ID, name, cost, so callers reorder CSV columns to match.
    /// </summary>
    public Card(int ID, string name, int _cost)
    {
        this.ID = ID;
        this.name = name;
        this.cost = _cost;
    }
}
public class AttackCard:Card //攻击卡
{
    public string effect;
    public AttackCard(int ID,string name, int _cost, string effect):base(ID,name, _cost)
    {
        this.effect = effect;
    }
}
public class DefenceCard:Card //防御卡
{
    public string effect;
    public DefenceCard(int ID, string name, int _cost, string effect) : base(ID, name, _cost)
    {
        this.effect = effect;

    }
}
