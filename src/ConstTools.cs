/*
 * Builds resource paths from a prefab type and name and instantiates prefabs under a given parent,
 * on which the effect and pool helpers build. It also redraws the money display, draws inclusive
 * random numbers and wraps PlayerPrefs flags and a saved-date check.
 */
using System;
using UnityEngine;

namespace dradevan.Tools
{
    /// <summary>
    /// 常用的工具方法: 加载预制体, 随机数, PlayerPrefs 状态
    /// </summary>
    public class ConstTools
    {
        /// <summary>预制体在 Resources 下的路径</summary>
        public static string GetPrefabPath(string name, Enum_PrefabType type)
        {
            // MessageBox of type UI gives "Prefabs/UI/MessageBox".
            return "Prefabs/" + type + "/" + name;
        }

        /// <summary>实例化预制体 挂到 parent 下, 找不到返回 null</summary>
        public static Transform LoadNewPrefab(string name, Enum_PrefabType type, Transform parent)
        {
            GameObject prefab = Resources.Load(GetPrefabPath(name, type)) as GameObject;
            if (prefab == null)
            {
                Debug.LogError("找不到预制体: " + GetPrefabPath(name, type));
                return null;
            }
            GameObject obj = UnityEngine.Object.Instantiate(prefab) as GameObject;
            // The copy takes the prefab's name without the "(Clone)" suffix, so later searches by
            // name find it.
            obj.name = name;
            // Setting the parent this way keeps the object's world position.
            obj.transform.parent = parent;
            return obj.transform;
        }

        /// <summary>加载特效 挂到 parent 下</summary>
        public static GameObject NewPrefab_Effect(string name, Transform parent)
        {
            Transform t = LoadNewPrefab(name, Enum_PrefabType.NSNS_Effect, parent);
            // A missing effect prefab gives null instead of throwing.
            return t == null ? null : t.gameObject;
        }

        /// <summary>池里取预制体: 挂到池的根节点下 (UI 池 = GodBLL.ins.objUi)</summary>
        public static Transform NewPrefab(string name, Enum_PrefabType type, string poolName)
        {
            // Whatever poolName is, the object is created by LoadNewPrefab under GodBLL.ins.objUi.
            return LoadNewPrefab(name, type, GodBLL.ins.objUi.transform);
        }

        /// <summary>刷新右上角的金币和钻石</summary>
        public static void RefreshMoney()
        {
            // Unity's bool test of anchorRT is false when it is unset or destroyed, so the redraw
            // is skipped before the UI exists.
            if (GodBLL.ins != null && GodBLL.ins.anchorRT)
            {
                GodBLL.ins.anchorRT.DrawJinBi();
                GodBLL.ins.anchorRT.DrawGouYu();
            }
        }

        /// <summary>min 到 max 的随机整数 (包含 max)</summary>
        public static int RandomInRange(int min, int max)
        {
            // Random.Range for ints excludes its upper bound, hence the +1: RandomInRange(1, 3)
            // gives 1, 2 or 3.
            return UnityEngine.Random.Range(min, max + 1);
        }

        public static void LogError(string message)
        {
            Debug.LogError(message);
        }

        public static int GetPlayerPrefsState(string key)
        {
            return PlayerPrefs.GetInt(key);
        }

        public static void SetPlayerPrefsState(string key, int value)
        {
            PlayerPrefs.SetInt(key, value);
            // Saved at once so the flag survives a crash.
            PlayerPrefs.Save();
        }

        /// <summary>今天 是否比 key 里保存的日期 (ToShortDateString) 至少晚一天</summary>
        public static bool isTodayBigger(string key)
        {
            DateTime saved;
            if (!DateTime.TryParse(PlayerPrefs.GetString(key), out saved))
            {
                // A missing or unreadable saved date counts as an earlier day.
                return true;
            }
            // Only calendar dates are compared: saved at 23:59 yesterday and now 00:01 gives true;
            // any time earlier today gives false.
            return DateTime.Now.Date > saved.Date;
        }
    }
}
