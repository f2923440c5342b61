/*
 * Checks the cube control's wrapper with no control loaded. One test drives the wrapper's event
 * sink by hand and watches the wrapper's events. The other calls members that depend on the
 * control.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using AxMagicCubeLib;
using Xunit;

public class AxMagicCubeTests
{
    [Fact]
    public void EventsFiredIntoTheSinkReachTheHandlersWithTheControlAsSender()
    {
        var cube = new AxMagicCube();
        // The sink is built on the wrapper, so the handlers are expected to see the wrapper as
        // sender, not the sink.
        var sink = new AxMagicCubeEventMulticaster(cube);
        object rotateSender = null, solverSender = null;
        _IMagicCubeEvents_OnRotateMagicCubeEvent angles = null;
        int rotations = 0, solves = 0;
        AxMagicCubeLib._IMagicCubeEvents_OnRotateMagicCubeEventHandler onRotate =
            (sender, e) => { rotateSender = sender; angles = e; rotations++; };
        EventHandler onSolver = (sender, e) => { solverSender = sender; solves++; };
        cube.OnRotateMagicCube += onRotate;
        cube.OnSolver += onSolver;

        // These calls stand in for the control firing through its connection point.
        sink.OnRotateMagicCube(10, 20, 30);
        sink.OnSolver();

        Assert.Same(cube, rotateSender);
        Assert.Equal(new[] { 10.0, 20.0, 30.0 }, new[] { angles.xDegree, angles.yDegree, angles.zDegree });
        Assert.Same(cube, solverSender);

        cube.OnRotateMagicCube -= onRotate;
        cube.OnSolver -= onSolver;
        // With both handlers removed, this second pair of calls must reach neither, so each count
        // stays at one.
        sink.OnRotateMagicCube(1, 2, 3);
        sink.OnSolver();
        Assert.Equal(1, rotations);
        Assert.Equal(1, solves);
    }

    [Fact]
    public void WithoutAnAttachedControlItsMembersThrowAndEnabledAndBackColorKeepTheirValue()
    {
        var cube = new AxMagicCube();
        // With no control created, each of these reads and writes is expected to throw the
        // invalid-state exception.
        Action[] members =
        {
            () => cube.Reset(),
            () => cube.Shuffle(5),
            () => { var c = cube.Caption; },
            () => cube.Caption = "cube",
            () => { var b = cube.BorderStyle; },
            () => cube.BorderStyle = 1,
            () => { var p = cube.Picture; },
            () => cube.Picture = new Bitmap(1, 1),
        };
        foreach (Action member in members)
            Assert.Throws<AxHost.InvalidActiveXStateException>(member);

        // Unlike the members above, Enabled and BackColor are expected to keep what is set.
        cube.Enabled = false;
        cube.BackColor = Color.Red;
        Assert.False(cube.Enabled);
        Assert.Equal(Color.Red, cube.BackColor);
    }
}
