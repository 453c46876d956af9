/*
 * Tests the effect helper components by driving them through the Host frame loop. Each test calls
 * Host.Reset, builds GameObjects with New, sets public fields, then advances time with Host.Run or
 * Host.Step. It then checks activeSelf, local positions, animator flags, Receiver call counts and
 * the size of Host.errors. Receiver counts the messages the helpers send by name, so a delivered
 * SendMessage shows up as a count. Near lets positions that come from interpolation match within a
 * small tolerance.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>Receives the messages that the effect helpers send.</summary>
public class Receiver : MonoBehaviour
{
    /// <summary>
    /// Both message handlers add to this one counter, so a test sees how many messages were
    /// delivered in total but not which ones.
    /// </summary>
    public int calls;

    void CallNewPosData()
    {
        calls++;
    }

    void SendData()
    {
        calls++;
    }
}

public class EffectTests
{
    /// <summary>
    /// Each call makes a new GameObject with the given name and returns the T it attaches, so every
    /// test gets its own objects.
    /// </summary>
    static T New<T>(string name) where T : Component
    {
        return new GameObject(name).AddComponent<T>();
    }

    static void Near(Vector3 want, Vector3 got)
    {
        // Sums the absolute differences on the three axes and requires less than 0.01 in total.
        // For example (50,-25,0) against (50.004,-25.004,0) sums to 0.008 and passes.
        Assert.True(Math.Abs(want.x - got.x) + Math.Abs(want.y - got.y) + Math.Abs(want.z - got.z) < 0.01f, want + " != " + got);
    }

    [Fact]
    public void EffectAnim_DestroysHidesAndCallsBack()
    {
        Host.Reset();
        var anim = New<EffectAnim>("Anim");
        anim.obj = new GameObject("A");
        anim.delayTime = 1f;
        anim.DestroyMyself_delay();
        // With delayTime 1, obj still exists after 0.9 s and is gone after 1.1 s, so the destroy
        // waits roughly delayTime.
        Host.Run(0.9f);
        Assert.True(anim.obj != null);
        Host.Run(0.2f);
        Assert.True(anim.obj == null);

        anim.obj = new GameObject("B");
        anim.DestroyMyself();
        Assert.True(anim.obj == null);
        Assert.Empty(Host.errors);
        anim.obj = new GameObject("C");
        // Before OnSpawned, DestroyMyself destroyed obj and logged no error. After the message it
        // keeps obj and logs exactly one error.
        anim.gameObject.SendMessage("OnSpawned");
        anim.DestroyMyself();
        Assert.True(anim.obj != null);
        Assert.Single(Host.errors);

        anim.HideMyself();
        Assert.False(anim.obj.activeSelf);
        anim.obj = new GameObject("D");
        var receiver = anim.obj.AddComponent<Receiver>();
        anim.CallParentFunc();
        Assert.Equal(1, receiver.calls);
        // With obj null, CallParentFunc logs an error instead of throwing, which raises the error
        // count to two.
        anim.obj = null;
        anim.CallParentFunc();
        Assert.Equal(2, Host.errors.Count);
    }

    [Fact]
    public void EffectAnim1_HideObj_HidesBlackensAndStopsAnimator()
    {
        Host.Reset();
        var e1 = New<EffectAnim1>("E1");
        Animator animator = e1.gameObject.AddComponent<Animator>();
        e1.obj = new GameObject("Sprite");
        var sprite = e1.obj.AddComponent<UISprite>();
        e1.HideObj();
        Assert.False(e1.obj.activeSelf);
        Assert.Equal(Color.black, sprite.color);
        Assert.False(animator.enabled);
    }

    [Fact]
    public void EffectAnim2_StartsHidesAndSendsOnlyWhenAsked()
    {
        Host.Reset();
        var e2 = New<EffectAnim2>("E2");
        e2.anim = e2.gameObject.AddComponent<Animator>();
        e2.anim.enabled = false;
        e2.objNext = new GameObject("Next");
        e2.objNext.SetActive(false);
        e2.targetObj = new GameObject("Target");
        var receiver = e2.targetObj.AddComponent<Receiver>();
        // AnimationStart(false) enables the animator but leaves SendToData silent.
        // AnimationStart(true) makes the next SendToData reach targetObj's Receiver once.
        e2.AnimationStart(false);
        Assert.True(e2.anim.enabled);
        e2.SendToData();
        Assert.Equal(0, receiver.calls);
        e2.AnimationStart(true);
        e2.SendToData();
        Assert.Equal(1, receiver.calls);
        e2.HideAndShowNext();
        Assert.True(e2.objNext.activeSelf);
        Assert.False(e2.anim.enabled);
    }

    [Fact]
    public void EffectAnim3_Star_HideMyself_StopsAnimator()
    {
        Host.Reset();
        var star = New<EffectAnim3_Star>("Star");
        star.anim = star.gameObject.AddComponent<Animator>();
        star.HideMyself();
        Assert.False(star.anim.enabled);
    }

    [Fact]
    public void EffectAnim4_DestroysTargetAfterDelay_CallingBackOnceFirst()
    {
        Host.Reset();
        var holder = New<EffectAnim4>("Holder");
        holder.isRunDestroy = true;
        holder.delayDestroyTime = 0.5f;
        holder.targetObj = new GameObject("Target");
        var got = new List<GameObject>();
        bool targetAliveAtCall = false;
        holder.OnCallBack_Del = g =>
        {
            got.Add(g);
            targetAliveAtCall = holder.targetObj != null;
        };
        // The delay is 0.5 s, so the target is alive at 0.4 s and destroyed by 0.6 s. The callback
        // gets the holder's own gameObject once, runs while the target still exists, and the
        // holder survives.
        Host.Run(0.4f);
        Assert.True(holder.targetObj != null);
        Host.Run(0.2f);
        Assert.True(holder.targetObj == null);
        Assert.Same(holder.gameObject, Assert.Single(got));
        Assert.True(targetAliveAtCall);
        Assert.True(holder.gameObject != null);
    }

    [Fact]
    public void EffectAnim5_DestroysItselfOnlyAfterInit()
    {
        Host.Reset();
        var e5 = New<EffectAnim5>("E5");
        e5.delayDel = 0.5f;
        // Without Init, a full second passes and nothing is removed. After Init, the 0.5 s delay
        // counts from that call: the component is alive at 0.4 s and gone at 0.6 s, and no root
        // objects remain.
        Host.Run(1f);
        Assert.True(e5 != null);
        e5.Init();
        Host.Run(0.4f);
        Assert.True(e5 != null);
        Host.Run(0.2f);
        Assert.True(e5 == null);
        Assert.Empty(Host.Roots);
    }

    [Fact]
    public void Effect_HuXi_ShowsOnlyTheLevelsObject()
    {
        Host.Reset();
        var huxi = New<Effect_HuXi>("HuXi");
        huxi.obj = new GameObject[5];
        for (int i = 0; i < 5; i++)
        {
            huxi.obj[i] = new GameObject("L" + i);
        }
        // The first and last active indexes are equal, so each level 1..5 shows exactly the object
        // at index level-1 and hides the rest.
        for (int level = 1; level <= 5; level++)
        {
            huxi.Init_HuXi(level);
            Assert.Equal(level - 1, Array.FindIndex(huxi.obj, o => o.activeSelf));
            Assert.Equal(level - 1, Array.FindLastIndex(huxi.obj, o => o.activeSelf));
        }
        // Levels 0 and 6 each log an error, and the object shown for level 5 at index 4 stays the
        // first one active.
        huxi.Init_HuXi(0);
        huxi.Init_HuXi(6);
        Assert.Equal(2, Host.errors.Count);
        Assert.Equal(4, Array.FindIndex(huxi.obj, o => o.activeSelf));
    }

    [Fact]
    public void HandDraw_LoopsTheHandInRealTime()
    {
        Host.Reset();
        var holder = new GameObject("HandDraw");
        // The holder starts inactive, so activating it at the end is what starts the hand, placed
        // at posStart.
        holder.SetActive(false);
        var draw = holder.AddComponent<HandDraw>();
        draw.objHand = new GameObject("Hand");
        draw.objHand.SetActive(false);
        draw.posMiddle = new Vector3(100, 0, 0);
        draw.posEnd = new Vector3(100, 100, 0);
        draw.posStart = new Vector3(0, -50, 0);
        holder.SetActive(true);
        Assert.True(draw.objHand.activeSelf);
        Near(draw.posStart, draw.objHand.transform.localPosition);
        // Scaled time is frozen here, so the hand moving with each Host.Step shows that the loop
        // does not depend on Time.timeScale.
        Time.timeScale = 0f;
        // After 0.45 s the hand is halfway from posStart (0,-50) to posMiddle (100,0), at
        // (50,-25). After 0.25 s more it reaches posMiddle, then halfway to posEnd, (100,50), then
        // posEnd, where it stays for another 0.1 s.
        var expected = new (float step, Vector3 pos)[]
        {
            (0.45f, new Vector3(50, -25, 0)), (0.25f, draw.posMiddle), (0.25f, new Vector3(100, 50, 0)),
            (0.25f, draw.posEnd), (0.1f, draw.posEnd),
        };
        foreach (var (step, pos) in expected)
        {
            Host.Step(step);
            Assert.True(draw.objHand.activeSelf);
            Near(pos, draw.objHand.transform.localPosition);
        }
        // 0.2 s after that the hand is hidden. 0.15 s later it shows again at posStart, so the
        // loop restarts.
        Host.Step(0.2f);
        Assert.False(draw.objHand.activeSelf);
        Host.Step(0.15f);
        Assert.True(draw.objHand.activeSelf);
        Near(draw.posStart, draw.objHand.transform.localPosition);
    }

    [Fact]
    public void QTE_Effect_PutsTheEffectAboveItUnderItsParent()
    {
        Host.Reset();
        var parent = new GameObject("Parent");
        var qte = new GameObject("QTE");
        qte.transform.parent = parent.transform;
        qte.AddComponent<QTE_Effect>();
        // One 30 fps frame is enough for the effect to appear under QTE's parent, not under QTE,
        // at local (0,220,0).
        Host.Step(1f / 30f);
        Transform effect = parent.transform.FindChild("Eff_UI_JiLuYi");
        Assert.True(effect != null);
        Assert.Equal(new Vector3(0, 220, 0), effect.localPosition);
        Assert.Empty(Host.errors);
    }
}
