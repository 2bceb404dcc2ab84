/*
 * Runs the timed rune minigame. Begin shows a tutorial first if needed, then StartGame opens the
 * container and box and, after a second, enables Update to count down. Correct clicks light the
 * box slot and wrong ones cost penalty time. The round ends at four correct or when time runs out,
 * and EndGame closes the pieces in stages before handing the main game manager a buff, or null on
 * failure.
 */
using System.Collections;
using UnityEngine;

public class RuneManager : MonoBehaviour
{
	[SerializeField]
	private TutorialSO _tutorials;
	[Space]
	[SerializeField]
	private float _totalTime = 6;
	[SerializeField]
	private float _penaltyTime = .75f;
	[SerializeField]
	private int _buffDuration = 3;
	[Space]
	[SerializeField]
	private RuneContainer _runeContainer;
	[SerializeField]
	private RuneBox _runeBox;
	[SerializeField]
	private RuneProgress _runeProgress;

	private int _activeRune;
	private int _corrCount;
	private float _timer;

	private void Awake()
	{
		// Activating the container here lets its Start run and build the runes before it hides
		// itself.
		_runeContainer.gameObject.SetActive(true);
	}

	private void Start()
	{
		_runeContainer.OnRuneClick += OnRuneClick;

		// Update stays off until a round is running, so the timer only counts down during play.
		enabled = false;
	}

	private void Update()
	{
		_timer -= Time.deltaTime;
		// With 6 s in total and 1.5 s left, progress is 0.75; penalties can push it past 1.
		_runeProgress.SetProgress(1f - _timer / _totalTime);

		if (_timer < 0 || _corrCount >= 4)
		{
			StartCoroutine(EndGame(_corrCount >= 4));
			// Disabling at once keeps EndGame from starting again on later frames.
			enabled = false;
		}
	}

	public void Begin(int correctRune)
	{
		if (!_tutorials.RuneTutorialShown)
		{
			// Begin is called again with the same rune once the tutorial closes.
			_tutorials.ShowRuneTutorial().OnClose += () => Begin(correctRune);
			return;
		}

		StartCoroutine(StartGame(correctRune));
	}

	private IEnumerator StartGame(int correctRune)
	{
		_runeContainer.Open(correctRune);
		_runeBox.Open(correctRune);
		_activeRune = correctRune;
		_corrCount = 0;

		yield return new WaitForSeconds(1f);
		_runeProgress.gameObject.SetActive(true);
		_timer = _totalTime;

		enabled = true;
	}

	public void OnRuneClick(bool correct, int idx)
	{
		if (correct)
		{
			_runeBox.SetCorrectIndex(idx);
			_corrCount++;
		}
		else
		{
			// Penalties only shorten the time; the flames shown by the rune box are not changed
			// here.
			_timer -= _penaltyTime;
		}
	}

	private IEnumerator EndGame(bool success)
	{
		_runeContainer.Deactivate();

		if (!success)
		{
			_runeProgress.SetFail();
		}

		yield return new WaitForSeconds(.3f);
		_runeBox.Close();

		yield return new WaitForSeconds(.5f);
		_runeProgress.Close();

		yield return new WaitForSeconds(1f);
		_runeContainer.Close();

		Buff buff = null;
		if (success)
		{
			// The rune group index doubles as the buff type, and a swap buff gets zero duration.
			buff = new Buff((BuffType)_activeRune, (BuffType)_activeRune == BuffType.SWAP ? 0 : _buffDuration);
		}

		MainGameManager.Instance.OnRuneFinish(buff);
	}
}
