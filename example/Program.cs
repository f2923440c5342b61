// Turns the view of the stand-in control (stubs/) by the angles given, then solves it, and prints
// what AxMagicCube's event handlers receive. Run: dotnet run --project example -- X Y Z
using System;
using System.Globalization;
using System.Runtime.InteropServices.ComTypes;
using AxMagicCubeLib;
using MagicCubeLib;
using Stubs;

static class Program
{
    static void Main(string[] args)
    {
        var cube = new AxMagicCube();
        cube.OnRotateMagicCube += (sender, e) => Console.WriteLine("rotated by x={0} y={1} z={2}", e.xDegree, e.yDegree, e.zDegree);
        cube.OnSolver += (sender, e) => Console.WriteLine("solved");

        var control = new MagicCubeControl();
        // On Windows, AxHost advises this sink on the control's connection point when the control is created.
        Guid events = typeof(_IMagicCubeEvents).GUID;
        IConnectionPoint point;
        int cookie;
        control.FindConnectionPoint(ref events, out point);
        point.Advise(new AxMagicCubeEventMulticaster(cube), out cookie);

        control.Rotate(Angle(args[0]), Angle(args[1]), Angle(args[2]));
        control.Solve();
    }

    static double Angle(string text)
    {
        return double.Parse(text, CultureInfo.InvariantCulture);
    }
}
