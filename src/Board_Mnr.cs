/*
 * Shows one mineral stock row, picked by the 1-based _4ID, with its amount and total sale value
 * recomputed every frame. SellActive sells the whole stock for gold.
 */
using UnityEngine;

public class Board_Mnr : MonoBehaviour
{
	public GM _GM;
	public Minerals _Minerals;
	public Menu_Char _Menu_Char;
	public UILabel _name;
	public UILabel _worth;
	public UISprite _icon;
	public UILabel _conText;
	public UIButtonExtended _Btn;
	public UILabel _btnText;
	private BigNumber _btnCost;
	public string _iconName;
	public int _4ID;
	private string _ea;
	private bool _visChk;

	private void Start()
	{
		_iconName = _4ID.ToString();
		BoardUpdate();
	}

	private void Update()
	{
		if (_Minerals.userMineral[_4ID - 1] > 0)
		{
			_Btn.isEnabled = true;
		}
		else
		{
			_Btn.isEnabled = false;
		}
		_conText.text = _ea + ((BigNumber)_Minerals.userMineral[_4ID - 1]).ToString();
		// The total is amount times unit Worth, so 12 of a mineral worth 5 shows 60. SellActive
		// pays this last computed value.
		_btnCost = _Minerals.userMineral[_4ID - 1] * _Minerals.MineralList[_4ID - 1].Worth;
		_worth.text = _btnCost.ToString();
		// A negative stock is drawn for this frame first and reset to 0 afterwards.
		if (_Minerals.userMineral[_4ID - 1] < 0)
		{
			_Minerals.userMineral[_4ID - 1] = 0;
		}
	}

	private void BoardUpdate()
	{
		_ea = _GM._LngScr.LocalTextDataList(418) + " : ";
		_name.text = _GM._LngScr.LocalTextDataList(404 + _4ID);
		_btnText.text = _GM._LngScr.LocalTextDataList(419);
	}

	public void SellActive()
	{
		_GM.SfxPlay(3);
		GameData.AddGold(_btnCost);
		_GM.UIRefresh();
		_Minerals.userMineral[_4ID - 1] = 0;
		Debug.Log("Sell");
	}

	/// <summary>
	/// The first time the row shows again after leaving the screen, the object is switched off and
	/// on once.
	/// </summary>
	private void OnBecameVisible()
	{
		if (_visChk)
		{
			base.gameObject.SetActive(false);
			base.gameObject.SetActive(true);
			_visChk = false;
		}
	}

	private void OnBecameInvisible()
	{
		_visChk = true;
	}
}
