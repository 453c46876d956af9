// Stand-in for NGUI, written for this project: the widgets, as plain data (nothing is drawn).
using UnityEngine;

public class UIWidget : MonoBehaviour
{
    public Color color = Color.white;
    public int width = 100;
    public int height = 100;
}

public class UIBasicSprite : UIWidget
{
    public float fillAmount = 1f;
}

public class UISprite : UIBasicSprite
{
    public string spriteName = "";
}

public class UILabel : UIWidget
{
    public string text = "";
}

public class UIFont : MonoBehaviour
{
}
