/*
 * Turns on-screen button presses into car controls. The button handlers only mark the game as
 * started and set a pending steering direction or a forward value of 1, -1 or 0. FixedUpdate then
 * eases the target controller's steer and motor inputs toward those values.
 */
using System;
using UnityEngine;

public class VehicleStandardInput : MonoBehaviour {

    public enum SteeringInput { Left, Right }
    /// <summary>
    /// Null means no steer button is held, which FixedUpdate turns into a centred steer of 0.
    /// </summary>
    private Nullable<SteeringInput> steerbutton=null;

    public RCCCarControllerV2 target;


    public string steerAxis = "Horizontal";
    public string throttleAndBrakeAxis = "Vertical";
    public string handbrakeAxis = "Jump";

    private float steerInput;
    public float forwardInput;
    private float handbrakeInput;
    private bool m_doReset = false;

    private float throttleInput;
    private float brakeInput;
    public bool continuousForwardAndReverse = true;

    /// <summary>
    /// Uses a controller on the same object when none is assigned in the Inspector.
    /// </summary>
    void OnEnable () {
		if (target == null)
			target = GetComponent<RCCCarControllerV2> ();
	}


	public void Racepressed(){
        Constants.Isgamestarted = true;
        forwardInput = 1.0f;
	}

	public void Reset(){

		forwardInput = 0;
	}




	public void Reverseepressed(){
	Constants.Isgamestarted = true;
	forwardInput = -1.0f;
	}

	public void Reset_values(){
		forwardInput = 0;
	}

    //steer methods
    public void Left_press()
    {
        Constants.Isgamestarted = true;
        steerbutton = SteeringInput.Left;
    }
	
    public void Right_press()
    {
        Constants.Isgamestarted = true;
        steerbutton = SteeringInput.Right;
    }

	public void Reset_steer(){
		steerbutton = null;
	}
	public void Apply_handbrake(){

		target.mobileHandbrake = true;
	}


    void FixedUpdate()
    {
        if (steerbutton == SteeringInput.Left)
            steerInput = -1.0f;
        if (steerbutton == SteeringInput.Right)
            steerInput = 1.0f;
        if (steerbutton==null)
            steerInput = 0.0f;


		// MoveTowards limits the change to 2 units per second, so going from full left (-1) to
		// full right (1) takes about one second.
		target.steerInput = Mathf.MoveTowards (target.steerInput, steerInput, Time.deltaTime * 2f);
		// While the controller is changing gear, the motor input stays at its current value.
		if (!target.changingGear)
			target.motorInput = Mathf.MoveTowards(target.motorInput,forwardInput, Time.deltaTime * 2f);

    }
}
