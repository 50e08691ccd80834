using UnityEngine;

/// <summary>
/// The storage effects and sprites: an effect restarts by toggling its object, and a sprite
/// follows the level of the storage row (4) or the sub-storage row (9).
/// </summary>
public class AOM : MonoBehaviour
{
	public Menu_Char _Menu_Char;
	public GameObject _storEff;
	public GameObject _subStorEff;
	public UISprite _storSpr;
	public UISprite _subStorSpr;

	private void StorEffAct()
	{
		_storEff.SetActive(false);
		_storEff.SetActive(true);
	}

	private void SubStorEffAct()
	{
		_subStorEff.SetActive(false);
		_subStorEff.SetActive(true);
	}

	public void StorSpr()
	{
		_storSpr.spriteName = "Storage_0" + _Menu_Char.menuLevList[3];
	}

	public void SubStorSpr()
	{
		_subStorSpr.spriteName = "SubStorage_0" + _Menu_Char.menuLevList[8];
	}
}
