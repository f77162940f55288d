/*
 * Runs one battle scene. Start prepares the deck and piles, spawns an enemy picked by the saved
 * stage, lets that enemy choose its first intent, then ends the turn through TurnManager. Update
 * handles pause and right-click cancel each frame, and checks player and enemy HP to show the
 * lose, win or final canvas. Card play goes through thisCard: setCardTarget and CreatArrow read
 * its card type to decide whether the enemy or the player can be targeted and which arrow to draw.
 */
using System;
using UnityEngine;
using DG.Tweening;
using System.IO;
using UnityEngine.UI;
using TMPro;
using UnityEngine.SceneManagement;

public class BattleManager : MonoSingleton<BattleManager>
{
    /// <summary>
    /// Assigned in Awake; other scripts reach this scene's battle manager through it.
    /// </summary>
    public static BattleManager Instance;
    
    public GameObject cardPrefab;
    
    public GameObject attackArrowPrefab;
    public GameObject defenceArrowPrefab;
    
    /// <summary>
    /// The one live targeting arrow; CreatArrow replaces it and DestroyArrow removes it.
    /// </summary>
    private GameObject arrowNow;
    
    public GameObject[] playerBlocks;
    public GameObject canvas;
    
    public GameObject HandCard;
    
    public TextMeshProUGUI EnergyShow;
    private int maxEnergy= 999;
    /// <summary>
    /// Amount added to Energy on each reSetEnergy call.
    /// </summary>
    private int eachTurnEnergy = 3;
    
    public GameObject DrawCardPile;
    public GameObject DisCardPile;
    
    public DrawCard DrawCard;
    public EnemyManager EnemyManager;

    public  int Energy;
    
    public Transform PlayerHandCard;
    
    /// <summary>
    /// Card being played; CreatArrow and setCardTarget need it set, and a right click clears it.
    /// </summary>
    public GameObject thisCard;
    
    /// <summary>
    /// Same fields as the stage record LoadSceneManager reads, so ResetRoad writes JSON in the
    /// shape that reader expects.
    /// </summary>
    public struct RoadData
    {
        public int Count;
        public bool Continue;
    }
    

    public int[] enemyID;
    
    //敌人
    public int enemyNumber = 1;
    public GameObject Enemy;
    public Transform enemyGrid;
    
    public GameObject loseCanavas;
    public GameObject winCanavas;
    
    
    
    public GameObject GamEndCanvas;
    
    public GameObject StopGameCanvas;
    private bool isStop;
    
    /// <summary>
    /// Once true, Update returns at once, so no input or HP checks run after a battle ends.
    /// </summary>
    private bool ifEnd;
    
  
    private void Awake()
    {
        Instance = this;
    }
    
    // Start is called before the first frame update
    void Start()
    {
        loseCanavas.SetActive(false);
        winCanavas.SetActive(false);
        GamEndCanvas.SetActive(false);
        StopGameCanvas.SetActive(false);
        ifEnd = false;
        isStop = false;
        
        // Order matters: the piles are ready before the enemy spawns, and setEnemyAction reads
        // Enemy, so CreatEnemy must run before it.
        this.DrawCard.ReadDeck();
        this.DrawCard.shuffletDeck();
        this.DrawCard.setDisCardPileCount();
        this.DrawCard.setDrawPileCount();
        CreatEnemy();
        EnemyManager.Instance.setEnemyAction();
        TurnManager.Instance.turnEnd();
    }
    
    
    

    // Update is called once per frame
    void Update()
    {
        if (ifEnd)
        {
            return;
        }
        // Escape toggles the pause canvas and slides the hand and piles out or back with the
        // paired tweens.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (isStop)
            {
                StopGameCanvas.SetActive(false);
                isStop = false;
                Time.timeScale = 1;
                FGameEndMove();
            }
            else
            {
                StopGameCanvas.SetActive(true);
                isStop = true;
                GameEndMove();
            }
        }
        // GetMouseButton stays true for every frame the right button is held, so targeting is
        // cancelled on each of those frames.
        if (Input.GetMouseButton(1))
        {
            DestroyArrow();
            resetCardTarget();
            thisCard = null;
        }
        if (PlayerManager.Instance.HP <= 0)
        {
            ifEnd = true;
            // On a loss the stage record is cleared before the lose canvas shows.
            ResetRoad();
            loseCanavas.SetActive(true);
            GameEndManager.Instance.EndSet();
            GameEndMove();
        }
        if (Enemy.GetComponent<EnemyBase>().hp <= 0)
        {
            ifEnd = true; 
            GameEndMove();
            // A non-boss win shows the card reward; a boss win clears the stage record instead.
            if (Enemy.GetComponent<EnemyBase>().EnemyType != EnemyType.boss)
            {
                winCanavas.SetActive(true);
                GameEndManager.Instance.winSet();
            }
            else
            {
                ResetRoad();
                GamEndCanvas.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Destroys any earlier arrow first, so at most one exists; thisCard must hold an attack or
    /// defence card.
    /// </summary>
    public void CreatArrow(Transform _startPoint)
    {
        DestroyArrow();
        if (thisCard.GetComponent<CardDisPlay>().Card is AttackCard)
        {
            arrowNow = Instantiate(attackArrowPrefab,_startPoint);
        }
        else if (thisCard.GetComponent<CardDisPlay>().Card is DefenceCard)
        {
            arrowNow = Instantiate(defenceArrowPrefab,_startPoint);
        }
        
        // The start point is passed before reparenting; SetParent with false keeps the arrow's
        // local position, rotation and scale values under the canvas.
        arrowNow.GetComponent<Arrow>().setStartPoint(new Vector2(_startPoint.position.x,_startPoint.position.y));
        arrowNow.transform.SetParent(canvas.transform,false);
    }

    public void DestroyArrow()
    {
        Destroy(arrowNow);
    }

    public void CreatEnemy()
    {
        Debug.Log(DataManager.Instance.LoadRoad());
        
        int i = 0;

        // Stage 1 always spawns prefab 5, other stages up to 5 (0 included) pick 6 or 7, stages 6
        // to 12 pick 0 to 4, and stage 13 picks 8; a stage above 13 uses 0.
        if (DataManager.Instance.LoadRoad() == 1)
        {
            i = 5;
        }
        else if(DataManager.Instance.LoadRoad() > 5 && DataManager.Instance.LoadRoad() < 13)
        {
            i = UnityEngine.Random.Range(0, 5);
        }
        else if (DataManager.Instance.LoadRoad() <= 5)
        {
            i = UnityEngine.Random.Range(6, 8);
        }else if (DataManager.Instance.LoadRoad() == 13)
        {
            i = 8;
        }
        // setEnemy only returns the prefab from its list and clears hurt tracking; the instance is
        // created here under enemyGrid.
        Enemy = Instantiate(EnemyManager.Instance.setEnemy(i),enemyGrid);
        Enemy.GetComponent<EnemyBase>().Battleflag = 0;
    }

    public void SetEnergyShow()
    {
        EnergyShow.text = Energy.ToString();
    }

    public void reSetEnergy()
    {
        // Adds rather than resets, so unspent energy carries over: 2 left plus 3 gives 5.
        Energy += eachTurnEnergy;
        SetEnergyShow();
    }

    public void setCardTarget()
    {
        // Attack cards make the enemy targetable and defence cards the player; resetCardTarget
        // clears both flags.
        if (thisCard.GetComponent<CardDisPlay>().Card is AttackCard)
        {
            Enemy.GetComponent<EnemyBase>().IsAttackable = true;
        }else if (thisCard.GetComponent<CardDisPlay>().Card is DefenceCard)
        {
            PlayerManager.Instance.canBeChose = true;
        }
    }

    public void resetCardTarget()
    {
        Enemy.GetComponent<EnemyBase>().IsAttackable = false;
        PlayerManager.Instance.canBeChose = false;
    }

    private void GameEndMove()
    {
        // Relative 0.5 s tweens move the hand down 300, the draw pile right 200 and the discard
        // pile left 200; FGameEndMove applies the opposite offsets, moving them back by the same
        // amounts.
        HandCard.transform.DOMove(new Vector3(0, -300, 0), 0.5f).SetRelative();
        DrawCardPile.transform.DOMove(new Vector3(200, 0, 0), 0.5f).SetRelative();
        DisCardPile.transform.DOMove(new Vector3(-200, 0, 0), 0.5f).SetRelative();
    }

    private void FGameEndMove()
    {
        HandCard.transform.DOMove(new Vector3(0, 300, 0), 0.5f).SetRelative();
        DrawCardPile.transform.DOMove(new Vector3(-200, 0, 0), 0.5f).SetRelative();
        DisCardPile.transform.DOMove(new Vector3(200, 0, 0), 0.5f).SetRelative();
    }
    
    private void ResetRoad()
    {
        // Writes {"Count":0,"Continue":false} to RoadData.txt under persistentDataPath, the file
        // LoadSceneManager reads and advances.
        RoadData roadData = new RoadData{Count = 0,Continue = false};
        string roadFile = Path.Combine(Application.persistentDataPath, "RoadData.txt");
        string roaddate = JsonUtility.ToJson(roadData);
        File.WriteAllText(roadFile, roaddate);
    }
}
