using UnityEngine;

public class MobileJoystick : MonoBehaviour {
    public static MobileJoystick Instance;

    public Vector2 position; //Left stick: y climbs and descends, x turns.
    public Vector2 rotation; //Right stick: x side to side, y forward and back.

    public float radius = 100; //How far in pixels a finger moves to push its stick all the way.

    private Vector2 leftStart, rightStart; //Where each finger touched down.

    void Awake()
    {
        Instance = this;
    }

    void Update ()
    {
        // Zeroed each frame, so a stick with no finger on it reads centred.
        position = Vector2.zero;
        rotation = Vector2.zero;
        //A finger on the left half of the screen drives position, one on the right half rotation.
        foreach (Touch touch in Input.touches)
        {
            bool left = touch.position.x < Screen.width / 2;
            if (touch.phase == TouchPhase.Began)
            {
                if (left) leftStart = touch.position; else rightStart = touch.position;
            }
            // Offset from touch-down over radius, capped at length 1: 80 pixels up gives y 0.8.
            Vector2 stick = Vector2.ClampMagnitude((touch.position - (left ? leftStart : rightStart)) / radius, 1);
            if (left) position = stick; else rotation = stick;
        }
    }
}
