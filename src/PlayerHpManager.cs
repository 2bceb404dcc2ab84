/*
 * Resets the shared hp asset on Awake and keeps the display panel in step with it when shown or
 * healed.
 */
using UnityEngine;

public class PlayerHpManager : MonoBehaviour
{
	[SerializeField]
	private PlayerHpSo _playerHpSo;
	[SerializeField]
	private PlayerHpPanel _displayPanel;

	private void Awake()
	{
		_playerHpSo.ResetHealth();
	}

	public void Show() => _displayPanel.Show(_playerHpSo.Hp, _playerHpSo.MaxHp);
	public void Hide() => _displayPanel.Hide();

	public void Heal(int hp)
	{
		_playerHpSo.Heal(hp);
		_displayPanel.Refresh(_playerHpSo.Hp, _playerHpSo.MaxHp);
	}
}
