/*
 * Declares the contract for a treadmill service split into a drive (speed, acceleration, status)
 * and an elevator (grade, status). Each read-only property has a matching change event whose
 * delegate receives the new value, so subscribers can follow a value without polling. The Get
 * methods hand results back through ref parameters, and the two Set methods take target values for
 * speed and grade.
 */
namespace XDOP.schemas_galdevia_org.service
{
  using CodeGenerator;

  public delegate void OnChangeTreadmillDirectControlAcceleration (float newValue);

  public delegate void OnChangeTreadmillDirectControlActualGrade (float newValue);

  public delegate void OnChangeTreadmillDirectControlActualSpeed (float newValue);

  public delegate void OnChangeTreadmillDirectControlDriveStatus (byte newValue);

  public delegate void OnChangeTreadmillDirectControlElevatorStatus (byte newValue);

  public delegate void OnChangeTreadmillDirectControlFinalGrade (float newValue);

  public delegate void OnChangeTreadmillDirectControlFinalSpeed (float newValue);

  public interface ISTreadmillDirectControl : IServiceObject
  {
    float Acceleration {get;}

    float ActualGrade {get;}

    float ActualSpeed {get;}

    byte DriveStatus {get;}

    byte ElevatorStatus {get;}

    float FinalGrade {get;}

    float FinalSpeed {get;}

    event OnChangeTreadmillDirectControlAcceleration AccelerationChanged;

    event OnChangeTreadmillDirectControlActualGrade ActualGradeChanged;

    event OnChangeTreadmillDirectControlActualSpeed ActualSpeedChanged;

    event OnChangeTreadmillDirectControlDriveStatus DriveStatusChanged;

    event OnChangeTreadmillDirectControlElevatorStatus ElevatorStatusChanged;

    event OnChangeTreadmillDirectControlFinalGrade FinalGradeChanged;

    event OnChangeTreadmillDirectControlFinalSpeed FinalSpeedChanged;

    /// <summary>
    /// Every argument is ref, so C# requires each variable to be assigned before the call; the
    /// index pair and the value pair come back together.
    /// </summary>
    void GetDriveAccelDecelRange(ref byte minIndex, ref byte maxIndex, ref float minValue, ref float maxValue);

    void GetDriveSpeedRange(ref float minSpeed, ref float maxSpeed);

    /// <summary>
    /// One call returns the drive status plus the three values also exposed as ActualSpeed,
    /// FinalSpeed and Acceleration.
    /// </summary>
    void GetDriveStatus(ref byte driveStatus, ref float actualSpeed, ref float finalSpeed, ref float acceleration);

    void GetElevatorGradeRange(ref float minGrade, ref float maxGrade);

    /// <summary>
    /// This mirrors GetDriveStatus for the elevator, pairing the status byte with the actual and
    /// final grade.
    /// </summary>
    void GetElevatorStatus(ref byte elevatorStatus, ref float actualGrade, ref float finalGrade);

    void SetDriveSpeed(float speed, byte accelIndex, float acceleration);

    void SetElevatorGrade(float grade);
  }
}
