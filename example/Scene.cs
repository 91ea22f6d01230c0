//Builds the game's scene as the engine loads it, and plays the player's fingers.
using System;
using UnityEngine;

public static class Scene {
    public static Heli Build()
    {
        Engine.Clear();
        Screen.width = 800;
        new GameObject("StartPosition").transform.position = new Vector3(0, 10, 0);
        GameObject aircraft = new GameObject("Heli");
        aircraft.AddComponent<Rigidbody>().mass = 10;
        aircraft.AddComponent<AudioSource>();
        aircraft.AddComponent<MobileJoystick>();
        Heli heli = aircraft.AddComponent<Heli>();
        heli.mainRotor = new GameObject("MainRotor").transform;
        heli.backRotor = new GameObject("BackRotor").transform;
        return heli;
    }

    //A finger touches down on each half of the screen, then is held dragged.
    public static void Fly(float seconds, float leftX, float leftY, float rightX, float rightY)
    {
        Input.touches = new[] { new Touch { position = new Vector2(200, 300) }, new Touch { position = new Vector2(600, 300) } };
        for (int frame = 0; frame < Math.Round(seconds / Time.deltaTime); frame++)
        {
            Engine.Frame();
            Input.touches = new[] { new Touch { position = new Vector2(200 + leftX, 300 + leftY), phase = TouchPhase.Moved },
                new Touch { position = new Vector2(600 + rightX, 300 + rightY), phase = TouchPhase.Moved } };
        }
    }
}
