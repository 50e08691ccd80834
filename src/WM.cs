using UnityEngine;

/// <summary>
/// Window of menu 6 (the pickaxe boards). Redrawing toggles each shown board off and on, which
/// re-runs its OnEnable.
/// </summary>
public class WM : MonoBehaviour
{
	public GameObject[] _boards;

	public void Menu6Refresh()
	{
		Redraw(_boards);
	}

	public static void Redraw(GameObject[] boards)
	{
		foreach (GameObject board in boards)
		{
			if (board.activeSelf)
			{
				board.SetActive(false);
				board.SetActive(true);
			}
		}
	}
}
