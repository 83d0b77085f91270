/*
 * Tests the car's button input and the waypoint autopilot: the buttons ramp the controller's motor
 * and steer inputs each frame and mark the game started, and AutoSteer drives toward its points
 * only once the game has started.
 */
using UnityEngine;
using Xunit;
using static Scenes;

public class DrivingTests : GameTest
{
    static RCCCarControllerV2 Car()
    {
        var car = Add<RCCCarControllerV2>("Car");
        car.gameObject.AddComponent<VehicleStandardInput>();
        return car;
    }

    [Fact]
    public void ButtonsRampTheInputsAtTwoPerSecondAndStartTheGame()
    {
        var car = Car();
        var input = car.GetComponent<VehicleStandardInput>();
        Run(1);
        Assert.False(Constants.Isgamestarted);

        // Pressing race and left moves each input by 0.2 in one 0.1 s frame, 2 per second, and the
        // first press starts the game.
        input.Racepressed();
        input.Left_press();
        Run(1);
        Assert.True(Constants.Isgamestarted);
        Assert.Equal(0.2f, car.motorInput, 4);
        Assert.Equal(-0.2f, car.steerInput, 4);
        // Ten more frames would add 2, but the inputs stop at 1 and -1.
        Run(10);
        Assert.Equal(1f, car.motorInput);
        Assert.Equal(-1f, car.steerInput);
        // Releasing ramps back toward zero at the same rate: 1 - 0.2 = 0.8 after one frame.
        input.Reset();
        input.Reset_steer();
        Run(1);
        Assert.Equal(0.8f, car.motorInput, 4);
        Assert.Equal(-0.8f, car.steerInput, 4);
    }

    [Theory]
    [InlineData("Reverseepressed", "Reset_values", -1f, 0f)]
    [InlineData("Right_press", "Reset_steer", 0f, 1f)]
    public void EachButtonStartsTheGameAndItsResetReturnsToZero(string press, string reset, float motor, float steer)
    {
        var car = Car();
        car.gameObject.SendMessage(press);
        Run(10);
        Assert.True(Constants.Isgamestarted);
        Assert.Equal(motor, car.motorInput);
        Assert.Equal(steer, car.steerInput);
        car.gameObject.SendMessage(reset);
        Run(10);
        Assert.Equal(0f, car.motorInput);
        Assert.Equal(0f, car.steerInput);
    }

    [Fact]
    public void MotorInputHoldsWhileAGearChangesAndHandbrakeHolds()
    {
        var car = Car();
        var input = car.GetComponent<VehicleStandardInput>();
        // While a gear change is flagged the motor input stays at 0 but steering still ramps; the
        // handbrake button takes effect at once, with no frame run.
        car.changingGear = true;
        input.Racepressed();
        input.Right_press();
        Run(1);
        Assert.Equal(0f, car.motorInput);
        Assert.Equal(0.2f, car.steerInput, 4);
        input.Apply_handbrake();
        Assert.True(car.mobileHandbrake);
    }

    [Fact]
    public void AutoSteerDrivesToEachWaypointAndHandbrakesAfterTheLast()
    {
        var car = Add<RCCCarControllerV2>("Car");
        var steer = car.gameObject.AddComponent<AutoSteer>();
        steer.point = new[] { Make("A").transform, Make("B").transform };
        steer.point[0].position = new Vector3(30, 5, 40);
        steer.point[1].position = new Vector3(-30, 0, 110);
        Run(1);
        Assert.Equal(0f, car.motorInput);

        Constants.Isgamestarted = true;
        // From the origin, 0.6 is 30 / 50, the target's sideways offset over its ground distance
        // to (30, 40).
        Run(1);
        Assert.Equal(0.6f, car.steerInput, 4);
        Assert.Equal(0.45f, car.motorInput, 4);
        // Ten units from A is close enough to move on to B without braking; from (30, 30) to (-30,
        // 110) the offset is -60 over a distance of 100, giving -0.6.
        car.transform.position = new Vector3(30, 0, 30);
        Run(1);
        Assert.False(car.mobileHandbrake);
        Run(1);
        Assert.Equal(-0.6f, car.steerInput, 4);
        // Ten units from B, the last point, the handbrake goes on.
        car.transform.position = new Vector3(-30, 0, 100);
        Run(1);
        Assert.True(car.mobileHandbrake);
    }
}
