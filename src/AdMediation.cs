using UnityEngine;

/// <summary>
/// Ad readiness for the two ad boards (_adReady, or one flag a slot in _adState) and the gold
/// reward of a watched ad.
/// </summary>
public class AdMediation : MonoBehaviour
{
	public GM _GM;
	public bool _adReady;
	public bool[] _adState = new bool[2];

	public void AdMediator()
	{
		for (int i = 0; i < _adState.Length; i++)
		{
			_adState[i] = AdNetwork.IsReady(i);
		}
		_adReady = _adState[0];
	}

	/// <summary>id is the shop board (1 or 2); a watched ad pays rewList[id - 1].</summary>
	public void ShowAd(int id)
	{
		if (AdNetwork.Show(id - 1))
		{
			GameData.AddGold(_GM.rewList[id - 1]);
			_GM.RewText(1, _GM.rewList[id - 1]);
			_GM.UIRefresh();
		}
	}
}
