/*
 * Drives the dragon's HP bar and its enrage and death sequences from the shared DragonHpSo. Awake
 * resets the asset's health before Start subscribes to changes and snaps the bar. Later HP changes
 * then update the bar through OnHpChange. The enrage and death coroutines only play visuals and
 * sound, so callers must start them.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.VFX;

public class DragonHpManager : MonoBehaviour
{
    [SerializeField] private DragonHpSo _hpSo;
    [SerializeField] private DragonHpBar _hpBar;

    [SerializeField] private GameObject _enragedVfx;
    
    [SerializeField] private VisualEffect _enrageVfx;
    [SerializeField] private AudioSource _enrageSfx;

    [SerializeField] private VisualEffect _deathVfx;
    [SerializeField] private AudioSource _deathSfx;

    [Space] [SerializeField] private float _dissolveTime = 5f;
    [SerializeField] private SpriteRenderer _dragonRenderer;
    [SerializeField] private VictoryCanvas _victoryCanvas;
    

    private Animator _animator;

    private void Awake()
    {
        _animator = GetComponent<Animator>();
        _hpSo.ResetHealth();
    }

    private void Start()
    {
        _hpSo.OnHpChange += OnHpChange;
        // Both values are ints, so this is integer division. Just after the reset in Awake, Hp
        // equals MaxHp and the result is 1.
        _hpBar.SetNow(_hpSo.Hp / _hpSo.MaxHp);
    }

    private void OnDestroy()
    {
        // The asset can outlive this scene object, so the handler is removed here.
        _hpSo.OnHpChange -= OnHpChange;
    }

    private void OnHpChange(int hp)
    {
        // The cast gives a real fraction, so 30 / 100 becomes 0.3.
        _hpBar.Set((float)_hpSo.Hp / _hpSo.MaxHp);
    }

    public void Leave()
    {
        _animator.SetTrigger("Leave");
    }

    public void Enter()
    {
        _animator.SetTrigger("Enter");
    }
    public IEnumerator PlayDragonEnrage()
    {
        _enrageVfx.enabled = true;
        _enrageSfx.enabled = true;
        // After one second the eyes light up, the burst stops emitting and the lasting enraged
        // effect turns on. One more second lets the remaining particles play before the burst is
        // disabled.
        yield return new WaitForSeconds(1f);
        _dragonRenderer.material.SetFloat("_EyeIntensity", 1);
        _enrageVfx.SetFloat("Rate", 0f);
        _enragedVfx.SetActive(true);
        yield return new WaitForSeconds(1f);
        _enrageVfx.enabled = false;
    }

    public IEnumerator PlayDragonDeath()
    {
        MusicManager.Instance.FadeSlow();
        _deathVfx.enabled = true;
        _deathSfx.enabled = true;
        // Each frame raises the dissolve fraction (capped at 1) and lowers the dragon by 1 unit in
        // total over _dissolveTime. Once the fraction passes 0.6 the death particles stop, so with
        // a 5 s dissolve that happens after 3 s. The do-while runs at least one frame, and the
        // victory canvas appears afterwards.
        var time = 0f;
        do
        {
            time += Time.deltaTime;
            var dissolveLerp = Mathf.Min(1f, time / _dissolveTime);

            _dragonRenderer.material.SetFloat("_Dissolve", dissolveLerp);
            _dragonRenderer.gameObject.transform.position -= new Vector3(0, Time.deltaTime / _dissolveTime);

            if (dissolveLerp > 0.6f)
            {
                _deathVfx.SetFloat("Rate", 0f);
            }

            yield return null;
        } while (time < _dissolveTime);
        
        _victoryCanvas.gameObject.SetActive(true);
    }
}
