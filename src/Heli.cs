using UnityEngine;

public class Heli : MonoBehaviour {
    public float rotorSpeed;
    public float backRotorPushSpeed;
    public float sideSpeed;
    public float moveSpeed;

    public bool turning;
    public bool moving;
    public bool strafing;
    public bool verticalMove;

    public float controlVar;

    public float rotorPush = 120;
    public float backRotorPush = 10;
    public float sidePush = 10;
    public float maxRotorSpeedTurn = .2f;
    public float rSpeed = 6000;
    public float heliStability = 5;

    public float sensitivity = 0.3f;
    public float tiltSensitivity = .1f;
    public float turnSensitvity = .1f;
    public float climbSensitvity = .1f;

    public bool useMobileControls = true;
    
    public Transform mainRotor, backRotor;

    public bool useHeli;

    private Transform thisObject; //The object this script is running off.




    void Start()
    {
        //Define our main object.
        thisObject = gameObject.transform;
        Invoke("WaitAndGatherObjects", 1);

        backRotorPush = 10;
    }

    void WaitAndGatherObjects()
    {
        //Position our aircraft at the flight spawn.
        thisObject.position = GameObject.Find("StartPosition").transform.position;
        thisObject.rotation = GameObject.Find("StartPosition").transform.rotation;
        //Zero out the aircraft rigidbody.
        thisObject.rigidbody.velocity = Vector3.zero;
        thisObject.rigidbody.angularVelocity = Vector3.zero;
    }

    void Update ()
    {
        useHeli = true;

        // This is copied before this frame's input changes rotorSpeed, so it lags the rotor speed
        // by one frame.
        controlVar = rotorSpeed;               //Allows us to use sound based on the rotor speed.
        //Check which flying mechanism is being used.
        if (useHeli)
        {
            //If there is up or down then make the rotor move up and down to climb.
            if (MobileJoystick.Instance.position.y > this.sensitivity) {
                // Climb adds 0.1 per second up to about 1; from the hover value 0.8175 that takes
                // about 1.8 seconds.
                if (rotorSpeed < 1)
                {
                    rotorSpeed += .1f * Time.deltaTime;
                }
                // The else below clears the flag before the down check runs, so the down check
                // must stay after it or down input would be lost.
                verticalMove = true;
            } else {
                verticalMove = false;
            }
            if (MobileJoystick.Instance.position.y < -this.sensitivity)
            {
                // Descent stops near 0.1, so the rotors never fully stop while flying.
                if (rotorSpeed > .1f)
                {
                    rotorSpeed -= .1f * Time.deltaTime;
                }
                verticalMove = true;
            }
            //Contol the turning
            if (MobileJoystick.Instance.position.x > this.sensitivity)
            {
                if (backRotorPushSpeed < .2f)
                {
                    backRotorPushSpeed += .1f * Time.deltaTime;
                }
                turning = true;
            }
            else
            {
                // The left check below must come after this else, for the same reason as
                // verticalMove.
                turning = false;
            }

            if (MobileJoystick.Instance.position.x < -this.sensitivity)
            {
                if (backRotorPushSpeed > -.2)
                {
                    backRotorPushSpeed -= .1f * Time.deltaTime;
                }
                turning = true;
            }

            
            //CLICK CONTROLS FOR GOING FROM SIDE TO SIDE
            //Controll from side to side
            if (MobileJoystick.Instance.rotation.x < -this.sensitivity)
            {
                if (sideSpeed > -.2)
                {
                    sideSpeed -= .1f * Time.deltaTime;
                }
                strafing = true;
            }
            else
            {
                strafing = false;
            }

            if (MobileJoystick.Instance.rotation.x > this.sensitivity)
            {
                if (sideSpeed < .2)
                {
                    sideSpeed += .1f * Time.deltaTime;
                }
                strafing = true;
            }
            //CLICK CONTROLS FOR GOING FORWARD AND BACK
            //Control forwards
            if (MobileJoystick.Instance.rotation.y > this.sensitivity)
            {
                if (moveSpeed < .2)
                {
                    moveSpeed += .1f * Time.deltaTime;
                }
                moving = true;
            }  else {
                moving = false;
            }
            //Control back
            if (MobileJoystick.Instance.rotation.y < -this.sensitivity)
            {
                if (moveSpeed > -.2)
                {
                    moveSpeed -= .1f * Time.deltaTime;
                }
                moving = true;
            }

                audio.volume = .1f;
        }
        else
        {
            //If not flying turn off all rotors.
            rotorSpeed = 0;
            //Turn off the rotor sounds if not flying.
            audio.volume = 0;
        }

        //If no controls are being pressed then set other directions in motion to zero.
        if (turning == false)
        {
            // With no input on an axis, its speed drops straight to zero instead of easing off.
            backRotorPushSpeed = 0;
        }
        if (moving == false)
        {
            moveSpeed = 0;
        }
        if (strafing == false)
        {
            sideSpeed = 0;
        }
        if (verticalMove == false && useHeli == true)                //Means the rotor speed will continue to spin if you are flying..
        {
            // With no vertical input the rotor snaps back to this value, giving an upward force of
            // 0.8175 × 120 = 98.1 in FixedUpdate.
            rotorSpeed = .8175f;
        }

        //Rotate all the rotors related to the helicopter.
        mainRotor.transform.Rotate(0, 0, rotorSpeed * rSpeed * Time.deltaTime);
        // At the hover value each rotor turns 0.8175 × 6000 = 4905 degrees per second.
        backRotor.transform.Rotate(rotorSpeed * rSpeed * Time.deltaTime, 0, 0);
    }

    void FixedUpdate()
    {
        // This is reset every physics step, so a value set in the inspector is overridden.
        rotorPush = 120;
        //Adjust all forwards and backwards
        rigidbody.AddRelativeForce(sideSpeed * rotorPush, rotorSpeed * rotorPush, moveSpeed * rotorPush);
        rigidbody.AddRelativeTorque(Vector3.up * backRotorPush * backRotorPushSpeed * turnSensitvity);

        if (GameManager.StabilityOn == true)
        {
            // Keeps only the yaw. At a 0.02 s step and hover speed, t is about 0.02 × 0.8175 × 5 =
            // 0.08 per step.
            transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.Euler(0, transform.eulerAngles.y, 0), Time.deltaTime * rotorSpeed * heliStability);
        }

        if (moveSpeed > 0)
        {
            if (transform.InverseTransformDirection(gameObject.rigidbody.velocity).z < .1f) {
                thisObject.rigidbody.AddRelativeTorque(Vector3.right * tiltSensitivity);
            } 
        }

        if (moveSpeed < 0)
        {
            if (transform.InverseTransformDirection(gameObject.rigidbody.velocity).z > -.1f) {
                thisObject.rigidbody.AddRelativeTorque(Vector3.left * tiltSensitivity);
            }
        }
    }
}
