using Xunit;
using UnityEngine;

public class RuleTests
{
    [Fact]
    public void EnemyShieldTakesDamageBeforeHp()
    {
        EnemyBase enemy = new GameObject("Enemy").AddComponent<EnemyBase>();
        enemy.Shield = new GameObject("Shield");
        enemy.shieldShow = enemy.Shield.AddComponent<TMPro.TextMeshProUGUI>();
        enemy.hp = 30;
        enemy.SetShieldCount(5);
        enemy.damageCount(8);
        Assert.Equal((0, 27), (enemy.ShieldCount, enemy.hp));
        enemy.SetShieldCount(10);
        enemy.damageCount(4);
        Assert.Equal((6, 27), (enemy.ShieldCount, enemy.hp));
    }
}
