/// <summary>
/// Plain value type, so copies are independent; all counts default to zero when unset.
/// </summary>
[System.Serializable]
public struct Effect
{
    //攻击相关字段
    public int attackCount; // 攻击次数
    public int attackNumber; // 攻击值
    //技能相关字段
    public int shieldCount; // 增强护盾次数
    public int shieldNumber; // 增强护盾值
    public int setBrokenNumnber; // 布置破碎值
    public int drawCardNumber; // 增加手牌数
    //精神效果字段
    public int SANSet; // SAN布置值
    public int setWoundNumber; // 布置创伤值
    public int BloodNumber;
    public int IsComsume;
}
