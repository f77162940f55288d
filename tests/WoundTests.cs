/*
 * Checks wound stacks: Tear deals 3 and adds two stacks, and each later hit spends one stack for
 * 1.5× damage.
 */
using Xunit;

public class WoundTests : SceneTest
{
    [Fact]
    public void WoundStacksRaiseLaterHitsByHalfUntilUsedUp()
    {
        Battle(6, 3, 0, 1, 1, 0, 0, 0, 0);
        BattleManager.Instance.Energy = 4;
        int hp = Enemy.hp;
        Play("撕裂", "Enemy");
        Assert.Equal((hp - 3, 2), (Enemy.hp, EnemyManager.Instance.hurtCount));
        // Two hits of 7 × 1.5 = 10.5, truncated to 10, one stack each.
        Play("连击", "Enemy");
        Assert.Equal((hp - 23, 0), (Enemy.hp, EnemyManager.Instance.hurtCount));
        Play("打击", "Enemy");
        // With no stacks left, Strike deals its plain 6.
        Assert.Equal((hp - 29, 0), (Enemy.hp, EnemyManager.Instance.hurtCount));
    }
}
