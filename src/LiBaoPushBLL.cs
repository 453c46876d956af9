/*
 * Holds pushed gift-pack IDs in first-in, first-out order. Each ShowNext opens the pack view on
 * GodBLL.ins.obiUI_2 for the oldest one, so one queued pack opens per call.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 礼包推送: 排队等着弹出的礼包 (ID_5, 0 = 随机一个), ShowNext 用礼包界面弹出下一个
/// </summary>
public class LiBaoPushBLL
{
    public delegate void Event_Key();
    /// <summary>游戏中买下推送的礼包后的回调</summary>
    public Event_Key event_Key_Right = null;

    private Queue<int> queue_ID = new Queue<int>();

    public void Push(int id)
    {
        queue_ID.Enqueue(id);
    }

    /// <summary>弹出下一个礼包; 没有就不弹</summary>
    public void ShowNext()
    {
        // An empty queue opens nothing.
        if (queue_ID.Count == 0)
        {
            return;
        }
        Transform t = ChangeView.ShowView("new_LiBaoView", Enum_PrefabType.UI_V2, GodBLL.ins.obiUI_2.transform);
        // The ID is removed from the queue only after the view has been created.
        t.GetComponent<new_LiBaoView_CS>().InitLiBaoView(queue_ID.Dequeue());
    }
}
