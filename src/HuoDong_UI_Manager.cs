/*
 * Shows a sliding banner of collected word tiles. Start turns each word ID into a sprite name;
 * ActiveCharacterShow colors the tiles for the current stage mode and tweens the banner from
 * posStart to posEnd. When the move ends, WaitFor schedules MyDisappear after fTimeDelay, which
 * fades alpha from 1 to 0 over fTimeDisappear, and DistroyAlpha then rewinds the tween and returns
 * the banner to posStart. Start must run before ActiveCharacterShow so the sprite names exist.
 */
using UnityEngine;
using dradevan;
using dradevan.Tools;

public class HuoDong_UI_Manager : MonoBehaviour 
{
    public UISprite[] sprWord_n;
    public UISprite[] sprWord_xe;
    public GameObject objHuodong_n;
    public GameObject objHuodong_xe;

    TweenAlpha alpha;

    Vector3 posStart = new Vector3(0, 70, 0);
    Vector3 posEnd = new Vector3(0, -290, 0);

    public float fTimeMove = .5f;
    public float fTimeDelay = 1;
    public float fTimeDisappear = 2;


    /// <summary>
    /// Indexes line up with sprWord_n and sprWord_xe, so those inspector arrays need at least four
    /// and three entries or the coloring loops throw.
    /// </summary>
    string[] strWordID_n = new string[4];
    string[] strWordSprite_n = new string[4];
    string strWordGray = "_gray";

    string[] strWordID_xe = new string[3];
    string[] strWordSprite_xe = new string[3];


    void Start()
    {

        strWordID_n[0] = "60011";
        strWordID_n[1] = "60012";
        strWordID_n[2] = "60013";
        strWordID_n[3] = "60014";
        for (int i = 0; i < strWordID_n.Length; i++)
        {
            // A tile's colored sprite name is the reward item lookup's result as text; the gray
            // variant appends strWordGray.
            strWordSprite_n[i] = GodBLL.publicData.Get_JiangLi_DaoJu(int.Parse(strWordID_n[i])).ToString();
        }

        strWordID_xe[0] = "60015";
        strWordID_xe[1] = "60016";
        strWordID_xe[2] = "60017";
        for (int i = 0; i < strWordID_xe.Length; i++)
        {
            strWordSprite_xe[i] = GodBLL.publicData.Get_JiangLi_DaoJu(int.Parse(strWordID_xe[i])).ToString();
        }
    }

    void OnEnable()
    {

    }

    public void ActiveCharacterShow()
    {
        transform.localPosition = posStart;
        InitCharacterColor();

        // WaitFor is passed by name as the completion callback and is called on this object when
        // the move finishes.
        iTween_Move.Method_EndCall3(posEnd, fTimeMove, gameObject, gameObject, "WaitFor");
    }

    void WaitFor()
    {
        // Invoke works by method name, so renaming MyDisappear would stop the fade without any
        // compile error.
        Invoke("MyDisappear",fTimeDelay);
    }

    void MyDisappear()
    {
        if(alpha == null)
        {
            // The tween component is created once and kept in alpha for later showings.
            alpha = gameObject.AddComponent<TweenAlpha>();
        }

        alpha.enabled = true;
        alpha.duration = fTimeDisappear;
        alpha.from = 1;
        alpha.to = 0;
        alpha.style = UITweener.Style.Once;

        alpha.AddOnFinished(DistroyAlpha);
    }

    void DistroyAlpha()
    {
        if (alpha != null)
        {
            alpha.ResetToBeginning();
            alpha.enabled = false;
        }

        // Returns the banner to its start so the next ActiveCharacterShow begins from the same
        // place.
        transform.localPosition = posStart;
    }

    void InitCharacterColor()
    {
        // The first mode uses the four-word panel, the three other listed modes use the three-word
        // panel, and any other mode only logs an error and leaves the tiles as they were.
        if (ConstValue.attrStageMode == Enum_StageMode.简单模式)
        {
            objHuodong_n.SetActive(true);
            objHuodong_xe.SetActive(false);
            for (int i = 0; i < strWordID_n.Length; i++)
            {
                int temp = GodBLL.publicData.Activity_GetWordNum(strWordID_n[i]);
                if (i == 3 && strWordID_n[i] == "60006")
                {
                    temp = temp - 1;
                }
                // A count of zero or below shows the gray sprite, e.g. count 0 gives the sprite
                // name plus _gray.
                if (temp > 0)
                {
                    sprWord_n[i].spriteName = strWordSprite_n[i];
                }
                else
                {
                    sprWord_n[i].spriteName = strWordSprite_n[i] + strWordGray;
                }
            }
        }
        else if (ConstValue.attrStageMode == Enum_StageMode.答题模式 ||
            ConstValue.attrStageMode == Enum_StageMode.无尽模式 ||
            ConstValue.attrStageMode == Enum_StageMode.寻宝模式)
        {
            objHuodong_n.SetActive(false);
            objHuodong_xe.SetActive(true);
            for (int i = 0; i < strWordID_xe.Length; i++)
            {
                int temp = GodBLL.publicData.Activity_GetWordNum(strWordID_xe[i]);
                if (temp > 0)
                {
                    sprWord_xe[i].spriteName = strWordSprite_xe[i];
                }
                else
                {
                    sprWord_xe[i].spriteName = strWordSprite_xe[i] + strWordGray;
                }
            }
        }
        else
        {
            ConstTools.LogError("一定是哪里发生了不对的事情…….");
        }
    }
}
