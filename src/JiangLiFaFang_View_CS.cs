/*
 * For each reward ID it clones the template under the grid, fills in the icon and name from
 * GodBLL.publicData, and grants one of that reward through GodBLL.ins.JiangLi_DaoJu. The grid is
 * then asked to lay out the new nodes.
 */
using UnityEngine;

/// <summary>
/// 奖励发放: 每个奖励一个图标和名字, 并发给玩家一份 (服务器已清掉这些奖励)
/// </summary>
public class JiangLiFaFang_View_CS : MonoBehaviour
{
    public UIGrid grid;
    public GameObject objNode;  // 模板: Icon (UISprite) + Name (UILabel)

    public void Init_Data_JiangLiFaFang(int[] ids)
    {
        for (int i = 0; i < ids.Length; i++)
        {
            // The template is cloned and activated, so it can stay hidden in the prefab.
            GameObject obj = Instantiate(objNode) as GameObject;
            obj.name = "Node_" + i;
            obj.transform.parent = grid.transform;
            obj.SetActive(true);
            obj.transform.FindChild("Icon").GetComponent<UISprite>().spriteName = GodBLL.publicData.Get_JiangLi_DaoJu_IconName(ids[i]);
            obj.transform.FindChild("Name").GetComponent<UILabel>().text = GodBLL.publicData.Get_JiangLi_DaoJu_Name_CHN(ids[i]);
            // Granting happens while the list is built, so calling this twice with the same IDs
            // grants twice.
            GodBLL.ins.JiangLi_DaoJu(ids[i], 1, false);
        }
        // The grid lays out the new children on its next update rather than at once.
        grid.repositionNow = true;
    }
}
