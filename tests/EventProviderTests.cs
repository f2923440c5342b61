/*
 * Checks the event provider the runtime uses for the control's event interface, running it against
 * the stub control. Adding or removing a handler shows up as sinks advised on the stub. The stub's
 * Rotate and Solve fire into those sinks.
 */
using System;
using System.Runtime.InteropServices;
using MagicCubeLib;
using Stubs;
using Xunit;

public class EventProviderTests
{
    /// <summary>
    /// xUnit builds a new instance for each test, so every test starts with a fresh stub and zero
    /// counts.
    /// </summary>
    private readonly MagicCubeControl control = new MagicCubeControl();
    private readonly _IMagicCubeEvents_Event events;
    private int rotations, solves;
    private double[] angles;

    public EventProviderTests()
    {
        // As the runtime does when a handler is added to the control's event.
        var attribute = (ComEventInterfaceAttribute) Attribute.GetCustomAttribute(
            typeof(_IMagicCubeEvents_Event), typeof(ComEventInterfaceAttribute));
        // The provider takes the stub as its connection point container.
        events = (_IMagicCubeEvents_Event) Activator.CreateInstance(attribute.EventProvider, control);
    }

    private void OnRotate(double x, double y, double z) { rotations++; angles = new[] { x, y, z }; }

    private void OnSolver() { solves++; }

    [Fact]
    public void EachHandlerGetsItsOwnSinkAndOnlyItsOwnEvent()
    {
        events.OnRotateMagicCube += OnRotate;
        events.OnSolver += OnSolver;
        Assert.Equal(2, control.AdvisedSinks);

        control.Rotate(10, 20, 30);
        Assert.Equal(1, rotations);
        Assert.Equal(new[] { 10.0, 20.0, 30.0 }, angles);
        Assert.Equal(0, solves);

        control.Solve();
        Assert.Equal(1, solves);
        Assert.Equal(1, rotations);
    }

    [Fact]
    public void AHandlerAddedTwiceIsTwoSubscriptionsAndAnUnknownRemoveChangesNothing()
    {
        events.OnSolver += OnSolver;
        events.OnSolver += OnSolver;
        // Two adds advise two sinks, and one remove unadvises one of them.
        events.OnSolver -= OnSolver;
        Assert.Equal(1, control.AdvisedSinks);

        // This lambda was never added, and this test never added OnRotate, so neither removal
        // finds a sink.
        events.OnSolver -= () => { };
        events.OnRotateMagicCube -= OnRotate;
        Assert.Equal(1, control.AdvisedSinks);

        control.Solve();
        Assert.Equal(1, solves);
    }

    [Fact]
    public void DisposeUnadvisesEverySink()
    {
        events.OnRotateMagicCube += OnRotate;
        events.OnSolver += OnSolver;

        ((IDisposable) events).Dispose();
        control.Rotate(1, 2, 3);
        control.Solve();

        // Dispose leaves no sink advised, so the Rotate and Solve above reached no handler.
        Assert.Equal(0, control.AdvisedSinks);
        Assert.Equal(0, rotations + solves);
    }
}
