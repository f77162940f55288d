/*
 * Steps the battle through GamePhase values in declaration order, wrapping from enemyTurnEnd to
 * playerTurnStart, and turnEnd runs each phase's work. Phases with nothing to wait for call
 * turnEnd again at once, so playerTurnStart, enemyTurnStart and enemyTurnEnd pass straight on to
 * the next phase. playerTurnEnd waits for DrawCard's discard animation to call back, and
 * enemyAction hands off to EnemyManager without advancing. phaseChangeEvent fires on every step,
 * before that phase's work.
 */
using UnityEngine;
using UnityEngine.Events;

public class TurnManager : MonoSingleton<TurnManager>
{
    public static TurnManager Instance;
    public DrawCard DrawCard;
    public GamePhase GamePhase;
    public int TurnCount;
    public UnityEvent phaseChangeEvent = new UnityEvent();
    private void Awake()
    {
        Instance = this;
    }
    void Start()
    {
        GamePhase = GamePhase.gameStart;
        TurnCount = 0;
    }

    void Update()
    {

    }
    public void turnEnd() //进入下一阶段 并处理该阶段
    {
        if (GamePhase == GamePhase.enemyTurnEnd)
        {
            GamePhase = GamePhase.playerTurnStart;
        }
        else
        {
            // Relies on the enum order: the increment moves to the next declared phase.
            GamePhase++;
        }
        phaseChangeEvent.Invoke();

        if (GamePhase == GamePhase.enemyAction)
        {
            EnemyManager.Instance.enemyAction();
        }
        else if (GamePhase == GamePhase.playerTurnStart)
        {
            TurnCount++;
            PlayerManager.Instance.setTurnStartShieldCount();
            BattleManager.Instance.reSetEnergy();
            DrawCard.turnStartDrawCard();
            turnEnd();
        }
        else if (GamePhase == GamePhase.playerTurnEnd)
        {
            BattleManager.Instance.Energy = 0;
            BattleManager.Instance.SetEnergyShow();
            PlayerManager.Instance.eachTurnSANChange();
            DrawCard.turnEndRemoveCard();
        }
        else if (GamePhase == GamePhase.enemyTurnStart)
        {
            BattleManager.Instance.Enemy.GetComponent<EnemyBase>().setTurnStartShieldCount();
            turnEnd();
        }
        else if (GamePhase == GamePhase.enemyTurnEnd)
        {
            turnEnd();
        }
    }
    public void turnChange()
    {
        // Advances the phase like turnEnd but runs no phase work and fires no event.
        if (GamePhase == GamePhase.enemyTurnEnd)
        {
            GamePhase = GamePhase.playerTurnStart;
            return;
        }
        GamePhase++;
    }
    public void buttonTurnEnd()
    {
        // The end-turn button only works during playerAction; presses in any other phase are
        // ignored.
        if (GamePhase == GamePhase.playerAction)
        {
            turnEnd();
        }
    }
}
