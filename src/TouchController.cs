/*
 * Turns mouse drags or single-finger swipes into four-way direction events sent through
 * EventDispatcher as Touch_Move. init runs first to choose mouse or finger input by platform. Each
 * Update then skips input when ClickUI.getClickUi returns true for the pointer position. Otherwise
 * it passes positions to moveTouch, which compares the current position with the stored start.
 */
using UnityEngine;
using System;
using SolmeRix;
public class TouchController : BaseManage<TouchController>
{
    private Vector2 startTouchPos;
    private Vector2 currentTouchPos;
    private bool touched = false;


    /// <summary>
    /// Minimum gap in screen pixels between the start and current positions before a movement
    /// counts as a swipe.
    /// </summary>
    private float minDis = 20;
    private TOUCHTYPE currentTouchType;
    private TouchDirection touchDir;




    public void init()
    {
        checkTouchType();
    }

    private void checkTouchType()
    {
        switch (Application.platform)
        {
            case RuntimePlatform.WindowsEditor:
                currentTouchType = TOUCHTYPE.MOUSE;
                break;
            //device类型的触屏设备
            case RuntimePlatform.IPhonePlayer:
            case RuntimePlatform.Android:
                currentTouchType = TOUCHTYPE.FINGER;
                break;
            default:
                currentTouchType = TOUCHTYPE.MOUSE;
                break;
        }
    }
    void Update()
    {
        if (ClickUI.getClickUi(Input.mousePosition))
        {
            return;
        }
        UpdateTouchState();
    }

    /// <summary>
    /// 检测触摸点击类型
    /// </summary>
    private void UpdateTouchState()
    {
        if (currentTouchType.Equals(TOUCHTYPE.FINGER))
        {
            fingerTouch();
        }
        else if (currentTouchType.Equals(TOUCHTYPE.MOUSE))
        {
            mouseTouch();
        }
    }

    /// <summary>
    /// 鼠标
    /// </summary>
    void mouseTouch()
    {
        if (Input.GetMouseButtonDown(0))
        {
            touched = true;
            startTouchPos = Input.mousePosition;
        }
        if (Input.GetMouseButtonUp(0))
        {
            touched = false;
        }
        if (touched)
        {
            currentTouchPos = Input.mousePosition;
            moveTouch();
            // The start is reset to the pointer after every frame, so in mouse mode only a move of
            // more than minDis between two consecutive frames produces a direction.
            startTouchPos = Input.mousePosition;
        }
    }

    /// <summary>
    /// 手触屏
    /// </summary>
    void fingerTouch()
    {
        if (Input.touchCount == 0)
        {
            return;
        }
        else if (Input.touchCount > 0)
        {
            // Only the first touch is read. Its start is set on Began and moves on only after a
            // dispatch, so finger movement accumulates until it passes minDis.
            Touch touch = Input.GetTouch(0);
            if (touch.phase == TouchPhase.Began)
            {
                startTouchPos = touch.position;
            }
            if (touch.phase == TouchPhase.Moved)
            {
                currentTouchPos = touch.position;
                moveTouch();
            }
        }
    }

    private void moveTouch()
    {
        if (Vector3.Distance(startTouchPos, currentTouchPos) > minDis)
        {
            Vector3 currentDir = currentTouchPos - startTouchPos;
            currentDir = currentDir.normalized;

            float absX = Mathf.Abs(currentDir.x);
            float absY = Mathf.Abs(currentDir.y);
            // An exact diagonal, with equal components, dispatches nothing and keeps the start.
            // For example, a move of (30, -10) is mostly along x and positive, so it gives Right;
            // (5, -25) gives Down.
            if (absX != absY)
            {
                if (absX > absY)
                {
                    //y轴移动x 右 -x左
                    touchDir=(currentDir.x > 0 ? TouchDirection.Right : TouchDirection.Left);
                }
                else
                {
                    //x轴移动x 上 -x下
                    touchDir = (currentDir.y < 0 ? TouchDirection.Down : TouchDirection.Up);
                }
                EventDispatcher.Manage.Dispatch(EventKey.Touch_Move, touchDir);
                startTouchPos = currentTouchPos;
            }
        }
    }
}
