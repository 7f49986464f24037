/*
 * Runs one round trip against a simulated treadmill from the command line. It parses SPEED and
 * GRADE, wraps a SimulatedTreadmill in TreadmillDirectControl and hooks each change and loading
 * event to a console line before loading the service. It then prints the ranges, sets speed and
 * grade, and reads both statuses back.
 */
namespace Example
{
    using System;
    using System.Globalization;
    using XDOP.schemas_galdevia_org.service;
    using XDOPLib;

    /// <summary>
    /// Drives the simulated treadmill of stubs/ through TreadmillDirectControl:
    /// dotnet run --project example -- SPEED GRADE
    /// </summary>
    public class Program
    {
        public static int Main(string[] args)
        {
            // Numbers are read and printed with the invariant culture.
            CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
            float speed, grade;
            // Exactly two arguments must parse as invariant floats. NumberStyles.Float allows a
            // sign, a decimal point and an exponent but no thousands separator, so "8.5" and "1e1"
            // pass while "8,5" prints the usage.
            if (args.Length != 2 || !float.TryParse(args[0], NumberStyles.Float, CultureInfo.InvariantCulture, out speed)
                || !float.TryParse(args[1], NumberStyles.Float, CultureInfo.InvariantCulture, out grade))
            {
                Console.WriteLine("usage: dotnet run --project example -- SPEED GRADE");
                return 1;
            }

            // The Get...Range calls below return these ranges: speed 0.5 to 20, acceleration index
            // 1 to 9 with value 0.1 to 1.5, and grade -3 to 15. The device is given
            // CodeGeneratorServiceType; the tests expect a mismatched type to throw
            // XDOPAPIException with code 1062.
            IService service = new SimulatedTreadmill(TreadmillDirectControl.CodeGeneratorServiceType, "treadmill-1",
                0.5f, 20f, 1, 9, 0.1f, 1.5f, -3f, 15f);
            ISTreadmillDirectControl treadmill = new TreadmillDirectControl(service);
            // Handlers are added before LoadService so that the loading start and end lines are
            // printed.
            treadmill.ServiceLoading += (id, startLoading) => Console.WriteLine("ServiceLoading " + id + " " + startLoading);
            treadmill.AccelerationChanged += v => Console.WriteLine("AccelerationChanged " + v);
            treadmill.ActualGradeChanged += v => Console.WriteLine("ActualGradeChanged " + v);
            treadmill.ActualSpeedChanged += v => Console.WriteLine("ActualSpeedChanged " + v);
            treadmill.DriveStatusChanged += v => Console.WriteLine("DriveStatusChanged " + v);
            treadmill.ElevatorStatusChanged += v => Console.WriteLine("ElevatorStatusChanged " + v);
            treadmill.FinalGradeChanged += v => Console.WriteLine("FinalGradeChanged " + v);
            treadmill.FinalSpeedChanged += v => Console.WriteLine("FinalSpeedChanged " + v);

            treadmill.LoadService();
            Console.WriteLine("ServiceType " + treadmill.ServiceType);
            Console.WriteLine("ServiceId " + treadmill.ServiceId);
            float minSpeed = 0, maxSpeed = 0, minValue = 0, maxValue = 0, minGrade = 0, maxGrade = 0;
            byte minIndex = 0, maxIndex = 0;
            treadmill.GetDriveSpeedRange(ref minSpeed, ref maxSpeed);
            treadmill.GetDriveAccelDecelRange(ref minIndex, ref maxIndex, ref minValue, ref maxValue);
            treadmill.GetElevatorGradeRange(ref minGrade, ref maxGrade);
            Console.WriteLine("Speed range " + minSpeed + " to " + maxSpeed);
            Console.WriteLine("Accel/decel range index " + minIndex + " to " + maxIndex + ", value " + minValue + " to " + maxValue);
            Console.WriteLine("Grade range " + minGrade + " to " + maxGrade);

            // Uses the lowest acceleration index and value, here 1 and 0.1. The simulated device
            // reports only values that differ, so SPEED 0 changes only Acceleration, to 0.1.
            treadmill.SetDriveSpeed(speed, minIndex, minValue);
            treadmill.SetElevatorGrade(grade);

            byte driveStatus = 0, elevatorStatus = 0;
            float actualSpeed = 0, finalSpeed = 0, acceleration = 0, actualGrade = 0, finalGrade = 0;
            treadmill.GetDriveStatus(ref driveStatus, ref actualSpeed, ref finalSpeed, ref acceleration);
            treadmill.GetElevatorStatus(ref elevatorStatus, ref actualGrade, ref finalGrade);
            Console.WriteLine("Drive status " + driveStatus + ", actual speed " + actualSpeed + ", final speed " + finalSpeed + ", acceleration " + acceleration);
            Console.WriteLine("Elevator status " + elevatorStatus + ", actual grade " + actualGrade + ", final grade " + finalGrade);
            return 0;
        }
    }
}
