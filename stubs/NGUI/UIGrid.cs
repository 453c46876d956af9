// Stand-in for NGUI, written for this project: UIGrid lays its active children out in a row.
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIGrid : MonoBehaviour
{
    /// <summary>Set to lay the children out on the next Update.</summary>
    public bool repositionNow;
    public float cellWidth = 100f;

    void Update()
    {
        if (repositionNow)
        {
            repositionNow = false;
            var list = new List<Transform>();
            foreach (Transform t in transform)
            {
                if (t.gameObject.activeSelf)
                {
                    list.Add(t);
                }
            }
            list.Sort((a, b) => string.CompareOrdinal(a.name, b.name));
            for (int i = 0; i < list.Count; i++)
            {
                list[i].localPosition = new Vector3(i * cellWidth, 0f, list[i].localPosition.z);
            }
        }
    }
}
