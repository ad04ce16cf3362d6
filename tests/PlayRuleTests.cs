/*
 * Drives the game's rules directly in this process. A map built from a parameter string is asked
 * for a swipe's path, and the nodes it hands on are caught by listening for
 * RequestMovementCallBack. Other tests cover ball recycling, the node colour picker, the skip
 * offer counted by RoleManager, the events MapManager sends while a level is passed, and how
 * TouchController turns pointer moves into swipes. Listeners are removed after use because
 * EventDispatcher.Manage is shared by every test in the process.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class PlayRuleTests
{
    public PlayRuleTests() { InProcess.Ready(); }

    static Map MapOf(string parameter, int startPoint)
    {
        // Maps come from the shared MapPool, and init builds their nodes from the parameter string
        // with the given start point.
        Map map = MapPool.Single.createObject(0);
        map.init(new ParamaterData { parameter = parameter, startPoint = startPoint });
        return map;
    }

    /// <summary>The nodes the map hands on for a swipe from a node.</summary>
    static List<Node> PathOf(Map map, int start, TouchDirection dir)
    {
        List<Node> path = null;
        // The list is copied when it arrives, so the result doesn't depend on what later happens
        // to the list the map sent.
        Action<List<Node>> take = list => path = new List<Node>(list);
        EventDispatcher.Manage.AddListener(EventKey.RequestMovementCallBack, take);
        // The path must be dispatched during this call, while the listener is attached; if nothing
        // is sent, path stays null and Indices throws.
        map.checkThePath(start, dir);
        EventDispatcher.Manage.RemoveListener(EventKey.RequestMovementCallBack, take);
        return path;
    }

    static int[] Indices(Map map, int start, TouchDirection dir) => PathOf(map, start, dir).ConvertAll(n => n.nodeData.index).ToArray();

    [Fact]
    public void CommonGoesOnPauseStopsAndBarriersStartingNodesAndEveryEdgeStop()
    {
        // 8 9 10 11    8 is a Barrier (absent), 5 a Pause, 0 the Starting node.
        // 4 5  6  7
        // 0 1  2  3
        Map map = MapOf("4:3&0:2:0,1:0:0,2:0:0,3:0:0,4:0:0,5:3:0,6:0:0,7:0:0,9:0:0,10:0:0,11:0:0", 0);
        // From 0 right the path passes 1, 2 and 3 and stops at the edge; from 3 up it stops at 11
        // on the top edge.
        Assert.Equal(new[] { 1, 2, 3 }, Indices(map, 0, TouchDirection.Right));
        Assert.Equal(new[] { 7, 11 }, Indices(map, 3, TouchDirection.Up));
        // From 7 left the path ends on the pause node 5, which is included, instead of going on to
        // 4.
        Assert.Equal(new[] { 6, 5 }, Indices(map, 7, TouchDirection.Left));
        // 4 left and 0 down hit the edge, 4 up meets the absent barrier 8, and 1 left would enter
        // the starting node 0; for the same reason 0 up stops at 4.
        Assert.Empty(Indices(map, 4, TouchDirection.Left));
        Assert.Empty(Indices(map, 4, TouchDirection.Up));
        Assert.Empty(Indices(map, 1, TouchDirection.Left));
        Assert.Empty(Indices(map, 0, TouchDirection.Down));
        Assert.Equal(new[] { 4 }, Indices(map, 0, TouchDirection.Up));
    }

    [Fact]
    public void SwervesTurnFromTheirTwoSidesAndStopAnEntryFromAnyOther()
    {
        // 6 7 8    1 Swerve4 (left-top), 7 Swerve2 (bottom-right)
        // 3 4 5
        // 0 1 2
        Map a = MapOf("3:3&0:2:0,1:7:0,2:0:0,3:0:0,4:0:0,5:0:0,6:0:0,7:5:0,8:0:0", 0);
        // From 0 right, swerve 1 is entered from its left and turns up through 4 to swerve 7,
        // which is entered from below and turns right to 8 at the edge.
        Assert.Equal(new[] { 1, 4, 7, 8 }, Indices(a, 0, TouchDirection.Right));
        // Entering swerve 1 from the top turns left towards the starting node 0, so the path ends
        // on the swerve itself.
        Assert.Equal(new[] { 1 }, Indices(a, 4, TouchDirection.Down));
        // From 2 the swerve at 1 is entered from the right, not one of its two sides, so nothing
        // moves.
        Assert.Empty(Indices(a, 2, TouchDirection.Left));
        // 6 7 8    8 Swerve3 (left-bottom), 2 Swerve1 (top-right), 6 the Starting node
        Map b = MapOf("3:3&0:0:0,1:0:0,2:4:0,3:0:0,4:0:0,5:0:0,6:2:0,7:0:0,8:6:0", 6);
        // From 6 right: 7, then swerve 8 entered from the left turns down through 5 to swerve 2,
        // which is entered from the top and turns right into the edge.
        Assert.Equal(new[] { 7, 8, 5, 2 }, Indices(b, 6, TouchDirection.Right));
        // From 5 up, swerve 8 is entered from below and turns left to 7, stopping before the
        // starting node 6.
        Assert.Equal(new[] { 8, 7 }, Indices(b, 5, TouchDirection.Up));
        // Swerve 2 entered from its left side refuses the move.
        Assert.Empty(Indices(b, 1, TouchDirection.Right));
    }

    [Fact]
    public void AMapRecycledBeforeItsNodesArePassedSendsTheirBallsBackToThePool()
    {
        Map map = MapOf("3:1&0:2:0,1:0:0,2:0:0", 0);
        List<GameObject> balls = new List<GameObject>();
        for (int i = 0; i < map.transform.childCount; i++)
        {
            Transform node = map.transform.GetChild(i);
            for (int j = 0; j < node.childCount; j++)
            {
                GameObject child = node.GetChild(j).gameObject;
                if (child.GetComponent<Ball>() != null && child.activeSelf) balls.Add(child);
            }
        }
        // One active ball hangs under each node of this three-node map.
        Assert.Equal(3, balls.Count);
        // Recycling before any node is passed must deactivate every ball.
        map.fallingLeaves();
        Assert.All(balls, ball => Assert.False(ball.activeSelf));
    }

    [Fact]
    public void AMapsNodeColourLeavesOutItsBackgroundsTwoAndTheColourBefore()
    {
        int last = 0;
        // With last starting at 0 and each result fed back, 100 draws check that no colour repeats
        // the one before and that 2 and 6 never come up for argument 1.
        for (int i = 0; i < 100; i++)
        {
            int color = ColorExtend.Manage.getNodeReplaceColor(1);
            Assert.NotEqual(last, color);
            Assert.DoesNotContain(color, new[] { 2, 6 });
            last = color;
        }
    }

    [Fact]
    public void FiveMovesThatPassNoNewNodeOfferTheSkipAndAUsefulMoveBeforeThatStartsTheCountAgain()
    {
        Map map = MapOf("3:1&0:2:0,1:0:0,2:0:0", 0);
        List<Node> path = PathOf(map, 0, TouchDirection.Right);
        GameObject role = UnityEngine.Object.Instantiate(Resources.Load<GameObject>("Role/Role"));
        role.AddComponent<RoleManager>().init();
        List<bool> offers = new List<bool>();
        Action<bool> offer = show => offers.Add(show);
        EventDispatcher.Manage.AddListener(EventKey.setSkipViewActive, offer);

        // The first move carries nodes not yet passed, a useful move; passTheNode then marks them,
        // so the next four repeats pass nothing new and each sends false.
        EventDispatcher.Manage.Dispatch(EventKey.RequestMovementCallBack, path);
        path.ForEach(n => n.passTheNode(0));
        for (int i = 0; i < 4; i++) EventDispatcher.Manage.Dispatch(EventKey.RequestMovementCallBack, path);
        Assert.Equal(new[] { false, false, false, false, false }, offers);
        EventDispatcher.Manage.Dispatch(EventKey.RequestMovementCallBack, path);
        // The fifth useless move sends true, offering the skip.
        Assert.True(offers[5]);
        EventDispatcher.Manage.Dispatch(EventKey.RequestMovementCallBack, path);
        // Once the skip is offered, a further useless move sends nothing more.
        Assert.Equal(6, offers.Count);

        EventDispatcher.Manage.RemoveListener(EventKey.setSkipViewActive, offer);
        Player.Run(1);
        UnityEngine.Object.Destroy(role);
        Player.Step();
    }

    [Fact]
    public void EachLevelBuildsItsMapsInOrderAndItsLastIsTheBossMap()
    {
        List<string> events = new List<string>();
        Action<int> dots = n => events.Add("dots " + n), dot = i => events.Add("dot " + i);
        Action passed = () => events.Add("passed"), upgraded = () => events.Add("level up");
        EventDispatcher.Manage.AddListener(EventKey.RefreshLevelNodeNumber, dots);
        EventDispatcher.Manage.AddListener(EventKey.RefreshLevelNode, dot);
        EventDispatcher.Manage.AddListener(EventKey.PassTheMap, passed);
        EventDispatcher.Manage.AddListener(EventKey.LevelUpgrade, upgraded);
        MapManager maps = new GameObject("GameMap").AddComponent<MapManager>();
        // The level's first map has describe value 30, and the first event shows the level has two
        // dots.
        maps.init();

        maps.reset();
        Assert.True(maps.isFirstMap);
        Assert.Equal(30, maps.currentMapDescribe);
        EventDispatcher.Manage.Dispatch(EventKey.SkipTheMap);
        // Skipping and passing the first map lights dot 0 and sends PassTheMap; the next reset
        // builds map 31, the level's last.
        maps.onPassTheMap();
        maps.reset();
        Assert.False(maps.isFirstMap);
        Assert.Equal(31, maps.currentMapDescribe);
        // The boss map reveals its picture instead of passing at once; passing it raises the level.
        EventDispatcher.Manage.Dispatch(EventKey.SkipTheMap);
        // Passing the boss map lights dot 1 and raises the level instead of sending PassTheMap,
        // and isFirstMap is true again.
        maps.onPassTheMap();
        Assert.True(maps.isFirstMap);
        Assert.Equal(new[] { "dots 2", "dot 0", "passed", "dot 1", "level up" }, events);

        EventDispatcher.Manage.RemoveListener(EventKey.RefreshLevelNodeNumber, dots);
        EventDispatcher.Manage.RemoveListener(EventKey.RefreshLevelNode, dot);
        EventDispatcher.Manage.RemoveListener(EventKey.PassTheMap, passed);
        EventDispatcher.Manage.RemoveListener(EventKey.LevelUpgrade, upgraded);
    }

    /// <summary>Presses at the first point, moves through the others a frame each, then lets go; returns the swipes sent.</summary>
    static List<TouchDirection> Drag(params float[] xy)
    {
        List<TouchDirection> dirs = new List<TouchDirection>();
        Action<TouchDirection> take = d => dirs.Add(d);
        EventDispatcher.Manage.AddListener(EventKey.Touch_Move, take);
        Vector2 at = Vector2.zero;
        for (int i = 0; i < xy.Length; i += 2)
        {
            // Each pair is an offset from (500, 500), held down for one frame; the last point is
            // also where the pointer is let go.
            at = new Vector2(500 + xy[i], 500 + xy[i + 1]);
            Player.Pointer(at, true, null);
            Player.Step();
        }
        Player.Pointer(at, false, null);
        Player.Step();
        EventDispatcher.Manage.RemoveListener(EventKey.Touch_Move, take);
        return dirs;
    }

    [Fact]
    public void TheLargerAxisOfAMoveOverTwentyPixelsPicksTheDirection()
    {
        TouchController.Manage.init();
        List<TouchDirection> dirs = new List<TouchDirection>();
        // (30, -10) is Right, (-10, -30) Down, (-40, 5) Left and (3, 50) Up; (0, 15) stays under
        // 20 pixels and (25, 25) has equal axes, so neither sends a swipe.
        foreach (float[] move in new[] { new[] { 30f, -10f }, new[] { -10f, -30f }, new[] { -40f, 5f }, new[] { 3f, 50f }, new[] { 0f, 15f }, new[] { 25f, 25f } })
        {
            dirs.AddRange(Drag(0, 0, move[0], move[1]));
        }
        Assert.Equal(new[] { TouchDirection.Right, TouchDirection.Down, TouchDirection.Left, TouchDirection.Up }, dirs);
        // The mouse compares each frame's move; a finger's start stays where it touched down, so small moves add up.
        Assert.Empty(Drag(0, 0, 12, 0, 24, 0));
        Application.platform = RuntimePlatform.Android;
        TouchController.Manage.init();
        try
        {
            // On Android the 24 pixels from the touch-down point pass 20 and give one Right.
            Assert.Equal(new[] { TouchDirection.Right }, Drag(0, 0, 12, 0, 24, 0));
        }
        finally
        {
            // The platform is put back and the controller initialised again, because init reads
            // the platform and later tests expect mouse input.
            Application.platform = RuntimePlatform.LinuxPlayer;
            TouchController.Manage.init();
        }
    }
}
