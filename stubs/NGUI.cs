// Stand-in for NGUI, the UI kit: the widget members this project calls. Widgets only hold their
// values; the player prints them. Not NGUI's code.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public Color color = new Color(1f, 1f, 1f, 1f);
}

public class UILabel : UIWidget
{
	public string text;
}

public class UISprite : UIWidget
{
	public string spriteName;
	public float fillAmount = 1f;
}

public class UIButtonExtended : MonoBehaviour
{
	public bool isEnabled = true;
}

/// <summary>A window found by its id; showing and hiding it activate and deactivate its object.</summary>
public class UIWindow : MonoBehaviour
{
	public int id;

	public static UIWindow GetWindow(int id)
	{
		foreach (GameObject gameObject in GameObject.all)
		{
			UIWindow window = gameObject.GetComponent<UIWindow>();
			if (window != null && window.id == id)
			{
				return window;
			}
		}
		return null;
	}

	public void ShowAlternative()
	{
		gameObject.SetActive(true);
	}

	public void HideAlternative()
	{
		gameObject.SetActive(false);
	}
}

public static class RealTime
{
	public static float deltaTime { get { return Time.deltaTime; } }
}
