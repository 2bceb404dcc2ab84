/*
 * Runs the turn loop of the boss fight. Init brings in the box, menu and dragon health bar, then
 * StartUi opens the menu with the next fight's text. A chosen attack, rune or item runs its
 * coroutine, which closes the menu, moves the game box into position and starts the matching
 * manager. Those managers call back through OnAttackFinish, OnRuneFinish or OnFightFinish. Every
 * path that isn't a death leads into a dodge fight, and FightFinish ticks buffs and reopens the
 * menu. The other managers are all serialized references, and Instance lets them reach this
 * object.
 */
using System.Collections;
using UnityEngine;

public class MainGameManager : MonoBehaviour
{
    public static MainGameManager Instance { get; private set; }
    
    [SerializeField]
    private UIManager _uiManager;

    [SerializeField]
    private BuffManager _buffManager;

    [SerializeField]
    private PlayerHpManager _playerHpManager;

    [SerializeField]
    private DragonHpManager _dragonHpManager;

    [Space]

    [SerializeField]
    private AttackManager _attackManager;

    [SerializeField]
    private RuneManager _runeManager;

    [SerializeField]
    private FightManager _fightManager;

    [Space]
    
    [SerializeField]
    private GameBox _gameBox;

    [Space]

    [SerializeField]
    private ItemStoreSO _itemStore;

    [SerializeField]
    private DragonHpSo _dragonHpSo;
    
    private void Awake() {
        // If another instance exists, its component is destroyed and the newest one becomes
        // Instance.
        if (Instance != null && Instance != this) 
        { 
            Destroy(Instance); 
        }

        Instance = this;
    }
    
    private void Start()
    {
        StartCoroutine(Init());
    }

    public void OnAttackSelected(int id)
    {
        StartCoroutine(AttackSelected(id));
    }
    
    public void OnRuneSelected(int id)
    {
        StartCoroutine(RuneSelected(id));
    }

    public void OnItemSelected(ItemSO item)
    {
        StartCoroutine(ItemSelected(item));
    }

    public void OnAttackFinish()
    {
        StartCoroutine(AttackFinish());
    }

    public void OnRuneFinish(Buff buff)
    {
        StartCoroutine(RuneFinish(buff));
    }
        
    public void OnFightFinish()
    {
        StartCoroutine(FightFinish());
    }
    
    private IEnumerator AttackSelected(int attackId)
    {
        _uiManager.Close();
        _buffManager.Hide();
        _playerHpManager.Hide();

        // Buffs are passed to the attack before it begins, just as StartFight passes them to the
        // fight.
        _attackManager.ApplyBuffs(_buffManager.GetBuffs());

        yield return new WaitForSeconds(0.5f);
        
        _gameBox.Move(GameBox.State.ATTACK);
        
        yield return new WaitForSeconds(1f);
        
        _attackManager.Begin(attackId);
    }
    
    private IEnumerator RuneSelected(int runeId)
    {
        _uiManager.Close();
        _buffManager.Hide();
        _playerHpManager.Hide();
        
        yield return new WaitForSeconds(0.5f);
        
        _gameBox.Move(GameBox.State.RUNE);
        
        yield return new WaitForSeconds(1f);
        
        _runeManager.Begin(runeId);
    }

    private IEnumerator ItemSelected(ItemSO item)
    {
        _uiManager.Close();
        
        var text = _itemStore.FormatConsumedText(item);
        _uiManager.DisplayInfoText(text);

        yield return new WaitForSeconds(0.5f);

        // The heal comes 0.5 s after the consumed text appears. Using an item takes the turn, so a
        // fight follows.
        _playerHpManager.Heal(item.HealAmount);

        yield return new WaitForSeconds(1.5f);
        
        _uiManager.HideInfoText();
        _playerHpManager.Hide();
        _buffManager.Hide();
        
        yield return new WaitForSeconds(0.5f);

        yield return StartFight();
    }

    private IEnumerator AttackFinish()
    {
        // Enrage is checked before death, so a hit that enrages plays the enrage sequence instead
        // of the death.
        if (_dragonHpSo.JustEnraged)
        {
            _gameBox.Leave();
            _uiManager.Leave();
            MusicManager.Instance.SwitchTrack();

            yield return new WaitForSeconds(1f);
            
            _gameBox.Move(GameBox.State.FIGHT);
            // The enrage animation runs while box and menu are away, and the music switch has
            // already started.
            yield return _dragonHpManager.PlayDragonEnrage();

            _gameBox.Enter();
            _uiManager.Enter();

            yield return new WaitForSeconds(1f);

            // The box was already moved to FIGHT before the enrage, so the fight starts without
            // StartFight's move and wait.
            StartFightNow();
        }
        else if (_dragonHpSo.Dead)
        {
            _gameBox.Leave();
            _uiManager.Leave();
            _dragonHpManager.Leave();
        
            yield return new WaitForSeconds(1f);
            
            // Nothing is called after the death sequence, so the turn loop ends here.
            yield return _dragonHpManager.PlayDragonDeath();
        }
        else
        {
            yield return StartFight();
        }
    }
    
    private IEnumerator RuneFinish(Buff buff)
    {
        // A rune that gives no buff goes straight to the fight.
        if (buff != null)
        {
            if (buff.Type == BuffType.SWAP)
            {
                _gameBox.Move(GameBox.State.CLOSED);
                
                yield return new WaitForSeconds(1.5f);
                
                _buffManager.AddBuff(buff);
                _buffManager.Show();
                
                // A SWAP buff moves the fight order on by one, then waits until the new next-fight
                // text has been shown.
                _fightManager.AdvanceOneFight();
                var text = _fightManager.GetNextFightText();
                yield return _uiManager.ReplaceInfoText(text);

                _buffManager.Hide();
            }
            else
            {
                _buffManager.AddBuff(buff);
                // Other buffs are shown only briefly and do not change the fight order.
                _buffManager.ShowQuick();
                
                yield return new WaitForSeconds(1.5f);
                
                _buffManager.Hide();
            }
            
            yield return new WaitForSeconds(0.5f);
        }
        
        yield return StartFight();
    }

    private IEnumerator FightFinish()
    {
        _gameBox.Move(GameBox.State.CLOSED);
        
        yield return new WaitForSeconds(1f);
        
        // Buffs tick once per full turn, after each fight and before the menu reopens.
        _buffManager.Tick();
        _buffManager.Show();
        _playerHpManager.Show();
        
        StartUi();
    }

    private IEnumerator Init()
    {
        _gameBox.Leave();
        _uiManager.Leave();
        _dragonHpManager.Leave();
        
        yield return new WaitForSeconds(1f);
        
        _gameBox.Enter();
        _uiManager.Enter();
        _dragonHpManager.Enter();

        yield return new WaitForSeconds(1f);
        
        StartUi();
    }

    private void StartUi()
    {
        _uiManager.Open();
        
        _uiManager.DisplayInfoText(_fightManager.GetNextFightText());
    }

    private IEnumerator StartFight()
    {
        _fightManager.ApplyBuffs(_buffManager.GetBuffs());

        _gameBox.Move(GameBox.State.FIGHT);
        
        yield return new WaitForSeconds(1f);
        
        _fightManager.Begin();
    }

    private void StartFightNow()
    {
        _fightManager.ApplyBuffs(_buffManager.GetBuffs());
        _fightManager.Begin();
    }
}
