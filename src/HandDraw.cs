/*
 * Loops a hand hint on real time, unaffected by time scale: each 1.6 s cycle it waits at posStart,
 * slides to posMiddle, then posEnd, holds and hides; OnEnable restarts the cycle.
 */
using UnityEngine;

public class HandDraw : MonoBehaviour
{
    public Vector3 posStart;
    public Vector3 posMiddle;
    public Vector3 posEnd;
    /// <summary>
    /// Phase boundaries in seconds; the last is the cycle length, and each slide's .5 divisor
    /// equals the gap between its steps.
    /// </summary>
    float[] fTimeStep = new float[] { 0.2f, .7f, 1.2f, 1.4f, 1.6f };
    public GameObject objHand;

    float fTimeStart = -1;

	void Start ()
    {
    }

    void OnEnable()
    {
        objHand.SetActive(true);
        objHand.transform.localPosition = posStart;
        fTimeStart = Time.realtimeSinceStartup;
    }

    void Update()
    {
        float f = Time.realtimeSinceStartup - fTimeStart;
        f = f % fTimeStep[4];
        if (f <= fTimeStep[0])
        {
            objHand.SetActive(true);
            objHand.transform.localPosition = posStart;
        }
        else if (f <= fTimeStep[1])
        {
            // At f = 0.45 the factor is (0.45 - 0.2) / 0.5 = 0.5, halfway.
            objHand.transform.localPosition = Vector3.Lerp(posStart, posMiddle, (f - fTimeStep[0]) / .5f);
        }
        else if (f <= fTimeStep[2])
        {
            objHand.transform.localPosition = Vector3.Lerp(posMiddle, posEnd, (f - fTimeStep[1]) / .5f);
        }
        else if (f <= fTimeStep[3])
        {
            objHand.transform.localPosition = posEnd;
        }
        else
        {
            objHand.SetActive(false);
        }
    }
	

}
