/*
 * Drives the helicopter through Scene, which builds a fresh scene and feeds simulated finger drags
 * frame by frame, then asserts on its position, angles, rotor speed and volume. Every test starts
 * from Scene.Build, directly or through Spawn, so the engine's shared object and invoke lists
 * restart each time. Spawn also resets the static GameManager.StabilityOn, which the stability
 * test changes.
 */
using System;
using UnityEngine;
using Xunit;

public class HeliTests {
    //A new scene's aircraft spawned at (0, 10, 0), then flown half a second with the fingers dragged.
    static Heli Spawn(float leftX = 0, float leftY = 0, float rightX = 0, float rightY = 0)
    {
        GameManager.StabilityOn = true;
        Heli heli = Scene.Build();
        // One idle second is 50 frames of 0.02 s, which lets the aircraft be placed at
        // StartPosition before the drags begin.
        Scene.Fly(1, 0, 0, 0, 0);
        Scene.Fly(.5f, leftX, leftY, rightX, rightY);
        return heli;
    }

    //1 for 0 to 180 degrees, -1 for 180 to 360.
    static int Way(float degrees) => Math.Sign(Math.Round(Math.Sin(degrees * Math.PI / 180), 4));

    [Fact]
    public void SpawnsAtStartPositionAfterOneSecond()
    {
        Heli heli = Scene.Build();
        Transform start = GameObject.Find("StartPosition").transform;
        start.rotation = Quaternion.Euler(0, 90, 0);
        // 0.98 s is 49 frames, so the next Frame brings Time.time to 1.00. Until then the climb
        // drag keeps the aircraft away from StartPosition.
        Scene.Fly(.98f, 0, 80, 0, 0);
        Assert.NotEqual(start.position, heli.transform.position);
        Engine.Frame();
        Assert.Equal(start.position, heli.transform.position);
        Assert.Equal(start.rotation, heli.transform.rotation);
        Assert.Equal(Vector3.zero, heli.rigidbody.velocity);
    }

    [Theory, InlineData(80, 1), InlineData(-80, -1)]
    public void ClimbsAndDescends(float leftY, int way)
    {
        Heli heli = Spawn(0, leftY);
        // The test treats 0.8175 as the neutral rotor speed. A climb drag must raise it and a dive
        // drag must lower it.
        Assert.Equal(way, Math.Sign(heli.rotorSpeed - .8175f));
        Assert.Equal(way, Math.Sign(heli.transform.position.y - 10));
        // With no touches both sticks read zero, and a single frame must bring the rotor speed
        // straight back to neutral.
        Input.touches = new Touch[0];
        Engine.Frame();
        Assert.Equal(.8175f, heli.rotorSpeed);
    }

    [Theory, InlineData(80, 1), InlineData(-80, -1)]
    public void Turns(float leftX, int way)
    {
        Assert.Equal(way, Way(Spawn(leftX).transform.eulerAngles.y));
    }

    [Theory, InlineData(80, 1), InlineData(-80, -1)]
    public void Strafes(float rightX, int way)
    {
        Assert.Equal(way, Math.Sign(Spawn(0, 0, rightX).transform.position.x));
    }

    [Theory, InlineData(80, 1), InlineData(-80, -1)]
    public void FliesForwardAndBackFromTheFirstFrameTippingTheNose(float rightY, int way)
    {
        Heli heli = Scene.Build();
        Scene.Fly(.5f, 0, 0, 0, rightY);
        Assert.Equal(way, Math.Sign(heli.transform.position.z));
        Assert.Equal(way, Way(heli.transform.eulerAngles.x));
    }

    [Theory, InlineData(true, 0), InlineData(false, 20)]
    public void StabilityLevelsTheAircraftKeepingItsHeading(bool stabilityOn, float pitch)
    {
        Heli heli = Spawn();
        GameManager.StabilityOn = stabilityOn;
        heli.transform.rotation = Quaternion.Euler(20, 30, 0);
        Scene.Fly(2, 0, 0, 0, 0);
        Assert.Equal(pitch, heli.transform.eulerAngles.x, .01f);
        Assert.Equal(30, heli.transform.eulerAngles.y, .01f);
    }

    [Fact]
    public void SpinsTheRotorsAndPlaysTheirSound()
    {
        Heli heli = Scene.Build();
        Engine.Frame();
        // A turn of θ degrees about one axis gives that quaternion component sin(θ/2), which is
        // where the factor π/360 comes from. Here θ is the rotor's turn in one frame: rotorSpeed ×
        // rSpeed × deltaTime.
        double sinHalf = Math.Sin(heli.rotorSpeed * heli.rSpeed * Time.deltaTime * Math.PI / 360);
        Assert.Equal(sinHalf, heli.mainRotor.rotation.z, 4);
        Assert.Equal(sinHalf, heli.backRotor.rotation.x, 4);
        Assert.Equal(.1f, heli.audio.volume);
    }

    [Fact]
    public void HoversUnderTheDeadZone()
    {
        // 20 px is 0.2 of the 100 px radius on every stick axis. Input that small must leave the
        // aircraft exactly still.
        Heli heli = Spawn(20, 20, 20, 20);
        Assert.Equal(.8175f, heli.rotorSpeed);
        Assert.Equal(new Vector3(0, 10, 0), heli.transform.position);
        Assert.Equal(Quaternion.Euler(0, 0, 0), heli.transform.rotation);
    }
}
