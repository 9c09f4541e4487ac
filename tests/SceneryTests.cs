/*
 * Runs scene 1 for fixed numbers of 0.02-second frames and checks the moving scenery against
 * closed forms. It covers the movers' displacement and heading, the tyre and rotor spins, and the
 * water's bump-map offset. Rotations are compared by the angle between them, normalised so that
 * float drift does not fail the check.
 */
using System;
using UnityEngine;
using Xunit;

public class SceneryTests
{
    const int frames = 500;
    const float step = 0.02f;

    static double Dot(Quaternion a, Quaternion b) => (double)a.x * b.x + (double)a.y * b.y + (double)a.z * b.z + (double)a.w * b.w;

    // In degrees; float rounding leaves the frames' product a little off unit length.
    static double AngleBetween(Quaternion a, Quaternion b) =>
        2 * Math.Acos(Math.Min(1, Math.Abs(Dot(a, b)) / Math.Sqrt(Dot(a, a) * Dot(b, b)))) * 180 / Math.PI;

    /// <summary>
    /// Each row gives a forward speed and a yaw rate in degrees per second. A negative rate turns
    /// the other way.
    /// </summary>
    [Theory]
    [InlineData("ScenicTank", 15, 20)]
    [InlineData("Jeep", 20, 15)]
    [InlineData("Apache1", 50, -20)]
    [InlineData("Apache2", 30, 10)]
    [InlineData("Apache3", 130, 27)]
    [InlineData("Plane", 120, 25)]
    public void MoversGoRoundAtTheirRates(string name, float speed, float degreesPerSecond)
    {
        Play.Scene(1);
        var mover = GameObject.Find(name).transform;
        var (start, turned) = (mover.position, mover.rotation);
        Play.Frames(frames);
        // Each frame moves one side of a regular polygon and turns by its outer angle.
        var turn = degreesPerSecond * step * Math.PI / 180;
        // For n equal sides of length s, each turned by θ, the end point lies
        // s·|sin(nθ/2)/sin(θ/2)| from the start. For the Jeep, s = 0.4 and θ = 0.3°, so after 500
        // frames this is about 0.4 × 369 ≈ 147.6, allowed to be off by 0.1%.
        var chord = speed * step * Math.Abs(Math.Sin(frames * turn / 2) / Math.Sin(turn / 2));
        Assert.Equal(chord, Vector3.Distance(start, mover.position), chord * 1e-3);
        // The heading must equal the start rotation yawed by the rate times 10 seconds, within
        // 0.05°.
        Assert.InRange(AngleBetween(mover.rotation, turned * Quaternion.Euler(0, degreesPerSecond * step * frames, 0)), 0, 0.05);
    }

    [Fact]
    public void TyreAndRotorSpin()
    {
        Play.Scene(1);
        var tyre = GameObject.Find("Tyre").transform;
        var rotor = GameObject.Find("Rotor").transform;
        var (tyreStart, rotorStart) = (tyre.rotation, rotor.rotation);
        Play.Frames(7);
        // The tyre spins 200°/s about x and the rotor 700°/s about z, which after 7 frames is 28°
        // and 98°.
        Assert.InRange(AngleBetween(tyre.rotation, tyreStart * Quaternion.Euler(200 * step * 7, 0, 0)), 0, 0.05);
        Assert.InRange(AngleBetween(rotor.rotation, rotorStart * Quaternion.Euler(0, 0, 700 * step * 7)), 0, 0.05);
    }

    [Fact]
    public void WaterBumpMapScrollsWithTime()
    {
        Play.Scene(1);
        Play.Frames(10);
        var offset = Play.Find<Renderer>("Water").material.GetTextureOffset("_BumpMap");
        // The x offset grows as time × 0.1 / 3 and the y offset is its negative, both checked to
        // four decimals.
        Assert.Equal(Time.time * 0.1f / 3, offset.x, 4);
        Assert.Equal(-Time.time * 0.1f / 3, offset.y, 4);
    }
}
