// Stand-in for the NGUI 2 UI kit: widgets, labels, sprites, textures, inputs, buttons, the
// button message and NGUITools, only the members that the game's scripts and the player use.
// Nothing is drawn: each widget keeps the state that the scripts set and the player shows. The
// kit's camera part, delivering OnClick and OnHover, is the player's click and hover commands.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public int depth;
	public int width;
	public int height;
}

public class UIFont : Object
{
	public UIFont(string name) { this.name = name; }
}

public class UILabel : UIWidget
{
	public string text = string.Empty;
	public UIFont font;
}

public class UISprite : UIWidget
{
	public enum Type { Simple, Sliced, Tiled, Filled }

	float m_FillAmount = 1;

	public virtual Type type { get { return Type.Simple; } }

	/// <summary>Clamped to 0..1.</summary>
	public float fillAmount
	{
		get { return m_FillAmount; }
		set { m_FillAmount = Mathf.Clamp01(value); }
	}
}

public class UISlicedSprite : UISprite
{
	public override Type type { get { return Type.Sliced; } }
}

public class UITexture : UIWidget
{
	public Material material;

	/// <summary>Takes its texture's size.</summary>
	public void MakePixelPerfect()
	{
		width = material.mainTexture.width;
		height = material.mainTexture.height;
	}
}

public class UIInput : MonoBehaviour
{
	public string text = string.Empty;
	public bool selected;
}

public class UIPanel : MonoBehaviour { }

public class UIButton : MonoBehaviour
{
	public bool isEnabled = true;
}

public class UIImageButton : MonoBehaviour
{
	public bool isEnabled = true;
}

/// <summary>
/// On click sends functionName to target (its own object when none), with the button's own
/// GameObject as argument.
/// </summary>
public class UIButtonMessage : MonoBehaviour
{
	public GameObject target;
	public string functionName;

	void OnClick()
	{
		(target == null ? gameObject : target).SendMessage(functionName, gameObject, SendMessageOptions.DontRequireReceiver);
	}
}

public static class NGUITools
{
	public static void SetActive(GameObject go, bool state)
	{
		go.SetActive(state);
	}

	/// <summary>A new child widget drawn above its siblings.</summary>
	public static T AddWidget<T>(GameObject go) where T : UIWidget
	{
		int depth = -1;
		foreach (Transform child in go.transform)
		{
			UIWidget sibling = child.GetComponent<UIWidget>();
			if (sibling != null && sibling.depth > depth)
				depth = sibling.depth;
		}
		GameObject widget = new GameObject(typeof(T).Name);
		widget.transform.parent = go.transform;
		T added = widget.AddComponent<T>();
		added.depth = depth + 1;
		return added;
	}
}
