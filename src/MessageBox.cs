/*
 * ShowMessageBox creates the box on the top layer GodBLL.ins.obiUI_3, stores its two callbacks and
 * sets up the keys. Boxes not marked alone are counted in a shared counter behind isShow. A click
 * destroys the box and then runs its callback, and OnDestroy lowers the count, so isShow stays
 * true while any counted box is alive.
 */
using UnityEngine;
using dradevan.Tools;

/// <summary>
/// 提示框: 左键(或单键)调用第3个参数, 右键调用第4个参数
/// </summary>
public class MessageBox : MonoBehaviour
{
    public enum Enum_Type
    {
        ButtonOK,           // 单键
        ButtonOK_Close,     // 单键 + 关闭
        ButtonYesNo,        // 左右两键
    }

    /// <summary>
    /// 按键上的字 和 按键的背景 (图片名)
    /// </summary>
    public enum Enum_Word_Type
    {
        None,
        确定,
        购买,
        是,
        否,
        是_灰色,
        否_灰色,
        中键背景,
        左键背景_1,
        左键背景_2,
        右键背景_1,
        右键背景_2,
    }

    public delegate void ButtonYesEvent1();
    public delegate void ButtonNoEvent1();

    public static bool isShow = false;  // 默认提示框 正在显示
    /// <summary>
    /// Number of counted (not alone) boxes still alive; isShow is derived from it.
    /// </summary>
    private static int iShowCount = 0;

    public UILabel labelContent;
    public UISprite spriteLeft;
    public UISprite spriteLeftWord;
    public UISprite spriteRight;
    public UISprite spriteRightWord;
    public GameObject objClose;

    private ButtonYesEvent1 yesEvent;
    private ButtonNoEvent1 noEvent;
    private bool isAlone;

    /// <summary>
    /// 显示提示框 (最上层 obiUI_3); isAlone: 不干扰默认提示 (不算进 isShow)
    /// </summary>
    public static Transform ShowMessageBox(Enum_Type type, string content, ButtonYesEvent1 yesEvent = null, ButtonNoEvent1 noEvent = null, bool isAlone = false)
    {
        Transform trans = ConstTools.LoadNewPrefab("MessageBox", Enum_PrefabType.UI, GodBLL.ins.obiUI_3.transform);
        MessageBox box = trans.GetComponent<MessageBox>();
        box.labelContent.text = content;
        box.yesEvent = yesEvent;
        box.noEvent = noEvent;
        box.isAlone = isAlone;
        // The close button is shown only for ButtonOK_Close.
        box.objClose.SetActive(type == Enum_Type.ButtonOK_Close);
        if (type == Enum_Type.ButtonYesNo)
        {
            SetMessageBox_2(trans, Enum_Word_Type.是, Enum_Word_Type.否, Enum_Word_Type.左键背景_1, Enum_Word_Type.右键背景_1);
        }
        else
        {
            // ButtonOK and ButtonOK_Close both get one middle key; the right key is hidden because
            // its word is None.
            SetMessageBox_2(trans, Enum_Word_Type.确定, Enum_Word_Type.None, Enum_Word_Type.中键背景, Enum_Word_Type.None);
        }
        if (!isAlone)
        {
            iShowCount++;
            isShow = true;
        }
        return trans;
    }

    /// <summary>
    /// 换按键的字和背景; 字为 None 的键不显示
    /// </summary>
    public static void SetMessageBox_2(Transform trans, Enum_Word_Type word1, Enum_Word_Type word2, Enum_Word_Type bg1, Enum_Word_Type bg2)
    {
        MessageBox box = trans.GetComponent<MessageBox>();
        SetButton(box.spriteLeft, box.spriteLeftWord, word1, bg1);
        SetButton(box.spriteRight, box.spriteRightWord, word2, bg2);
    }

    static void SetButton(UISprite bg, UISprite word, Enum_Word_Type w, Enum_Word_Type b)
    {
        // A key is shown or hidden through its background object, depending on whether its word is
        // None.
        bg.gameObject.SetActive(w != Enum_Word_Type.None);
        // Sprite names are the enum member names, so 左键背景_1 selects the sprite "左键背景_1".
        bg.spriteName = b.ToString();
        word.spriteName = w.ToString();
    }

    public void Click_Left()
    {
        // Unity destroys the object at the end of the frame, so the callback below still runs and
        // may open another box.
        Destroy(gameObject);
        if (yesEvent != null)
        {
            yesEvent();
        }
    }

    public void Click_Right()
    {
        Destroy(gameObject);
        if (noEvent != null)
        {
            noEvent();
        }
    }

    public void Click_Close()
    {
        Destroy(gameObject);
    }

    void OnDestroy()
    {
        // Alone boxes were never counted, so they are not subtracted.
        if (!isAlone)
        {
            iShowCount--;
            // With two counted boxes open the count is 2; closing one leaves 1 and isShow true,
            // and closing the other gives 0 and false.
            isShow = iShowCount > 0;
        }
    }
}
