using UnityEngine;

/// <summary>
/// The list of mineral boards.
/// </summary>
public class MnrList : MonoBehaviour
{
	public GameObject[] _boards;

	public void BoardUpdate()
	{
		WM.Redraw(_boards);
	}
}
