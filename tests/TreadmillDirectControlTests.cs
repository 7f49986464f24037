/*
 * Checks TreadmillDirectControl against a fresh SimulatedTreadmill in each test, so no state
 * carries over between tests. The tests cover which service type strings it binds to and how it
 * identifies itself. They also cover loading events and the drive and elevator actions with their
 * matching properties. Finally, they check the order of the change events that setting speed and
 * grade produces.
 */
namespace XDOP.schemas_galdevia_org.service
{
    using System.Collections.Generic;
    using Xunit;
    using XDOPLib;

    public class TreadmillDirectControlTests
    {
        private const string Type1 = "urn:schemas-galdevia-org:service:TreadmillDirectControl:1";

        /// <summary>
        /// Same ranges as the example; DrivesTheBelt and MovesTheElevator assert them back
        /// unchanged.
        /// </summary>
        private static SimulatedTreadmill Device(string serviceType)
        {
            return new SimulatedTreadmill(serviceType, "treadmill-1", 0.5f, 20f, 1, 9, 0.1f, 1.5f, -3f, 15f);
        }

        [Fact]
        public void BindsToVersionOneOrLaterAndRejectsOthers()
        {
            // A later version, 2, is accepted. A different service name, version 0 or a
            // non-numeric version must throw with error code 1062.
            Assert.Equal("treadmill-1", new TreadmillDirectControl(Device("urn:schemas-galdevia-org:service:TreadmillDirectControl:2")).ServiceId);
            foreach (string type in new string[] {
                "urn:schemas-galdevia-org:service:Treadmill:1",
                "urn:schemas-galdevia-org:service:TreadmillDirectControl:0",
                "urn:schemas-galdevia-org:service:TreadmillDirectControl:x" })
            {
                XDOPAPIException e = Assert.Throws<XDOPAPIException>(() => new TreadmillDirectControl(Device(type)));
                Assert.Equal(1062, e.ErrorCode);
            }
        }

        [Fact]
        public void IdentifiesItsService()
        {
            ISTreadmillDirectControl treadmill = new TreadmillDirectControl(Device(Type1));
            Assert.Equal(Type1, treadmill.ServiceType);
            Assert.Equal("treadmill-1", treadmill.ServiceId);
            // Version 3 of the same service matches. A different service, the empty string and the
            // bare name without the urn prefix and version do not.
            Assert.True(treadmill.IsServiceOfType("urn:schemas-galdevia-org:service:TreadmillDirectControl:3"));
            Assert.False(treadmill.IsServiceOfType("urn:schemas-galdevia-org:service:Elevator:1"));
            Assert.False(treadmill.IsServiceOfType(""));
            Assert.False(treadmill.IsServiceOfType("TreadmillDirectControl"));
        }

        [Fact]
        public void LoadsTheServiceAndReportsLoading()
        {
            ISTreadmillDirectControl treadmill = new TreadmillDirectControl(Device(Type1));
            List<string> seen = new List<string>();
            treadmill.ServiceLoading += (id, start) => seen.Add(id + " " + start);
            treadmill.LoadService();
            Assert.True(treadmill.ServiceLoaded);
            // Expects the start and end of loading in that order, each with the device id.
            Assert.Equal(new string[] { "treadmill-1 True", "treadmill-1 False" }, seen);
        }

        [Fact]
        public void DrivesTheBelt()
        {
            ISTreadmillDirectControl treadmill = new TreadmillDirectControl(Device(Type1));
            float minSpeed = 0, maxSpeed = 0, minValue = 0, maxValue = 0, actual = 0, final = 0, accel = 0;
            byte minIndex = 0, maxIndex = 0, status = 0;
            treadmill.GetDriveSpeedRange(ref minSpeed, ref maxSpeed);
            treadmill.GetDriveAccelDecelRange(ref minIndex, ref maxIndex, ref minValue, ref maxValue);
            // Byte indexes are widened to float so ranges of both kinds compare in one array; 1
            // and 9 convert exactly.
            Assert.Equal(new float[] { 0.5f, 20f, 1, 9, 0.1f, 1.5f }, new float[] { minSpeed, maxSpeed, minIndex, maxIndex, minValue, maxValue });

            treadmill.SetDriveSpeed(8.5f, 2, 0.7f);
            treadmill.GetDriveStatus(ref status, ref actual, ref final, ref accel);
            // The simulated device sets actual and final speed at once and sets drive status 1 for
            // any speed above 0. So 8.5 with value 0.7 reads back as 1, 8.5, 8.5, 0.7.
            Assert.Equal(new float[] { 1, 8.5f, 8.5f, 0.7f }, new float[] { status, actual, final, accel });
            // The properties must agree with what GetDriveStatus returned.
            Assert.Equal(new float[] { 1, 8.5f, 8.5f, 0.7f },
                new float[] { treadmill.DriveStatus, treadmill.ActualSpeed, treadmill.FinalSpeed, treadmill.Acceleration });
        }

        [Fact]
        public void MovesTheElevator()
        {
            ISTreadmillDirectControl treadmill = new TreadmillDirectControl(Device(Type1));
            float minGrade = 0, maxGrade = 0, actual = 0, final = 0;
            byte status = 0;
            treadmill.GetElevatorGradeRange(ref minGrade, ref maxGrade);
            Assert.Equal(new float[] { -3f, 15f }, new float[] { minGrade, maxGrade });

            treadmill.SetElevatorGrade(4.5f);
            treadmill.GetElevatorStatus(ref status, ref actual, ref final);
            // Grade 4.5 is not 0, so the simulated elevator status becomes 1, and actual and final
            // grade both read 4.5.
            Assert.Equal(new float[] { 1, 4.5f, 4.5f }, new float[] { status, actual, final });
            Assert.Equal(new float[] { 1, 4.5f, 4.5f },
                new float[] { treadmill.ElevatorStatus, treadmill.ActualGrade, treadmill.FinalGrade });
        }

        [Fact]
        public void FollowsChanges()
        {
            ISTreadmillDirectControl treadmill = new TreadmillDirectControl(Device(Type1));
            List<string> seen = new List<string>();
            treadmill.AccelerationChanged += v => seen.Add("Acceleration " + v);
            treadmill.ActualGradeChanged += v => seen.Add("ActualGrade " + v);
            treadmill.ActualSpeedChanged += v => seen.Add("ActualSpeed " + v);
            treadmill.DriveStatusChanged += v => seen.Add("DriveStatus " + v);
            treadmill.ElevatorStatusChanged += v => seen.Add("ElevatorStatus " + v);
            treadmill.FinalGradeChanged += v => seen.Add("FinalGrade " + v);
            treadmill.FinalSpeedChanged += v => seen.Add("FinalSpeed " + v);
            treadmill.SetDriveSpeed(3f, 1, 2f);
            treadmill.SetElevatorGrade(2f);
            treadmill.SetDriveSpeed(6f, 1, 2f);
            // The order follows the simulated device's SetDriveSpeed, which sets FinalSpeed,
            // Acceleration, ActualSpeed and DriveStatus in turn, and then SetElevatorGrade. The
            // second SetDriveSpeed repeats acceleration 2 and keeps status 1, so only FinalSpeed 6
            // and ActualSpeed 6 are reported.
            Assert.Equal(new string[] {
                "FinalSpeed 3", "Acceleration 2", "ActualSpeed 3", "DriveStatus 1",
                "FinalGrade 2", "ActualGrade 2", "ElevatorStatus 1",
                "FinalSpeed 6", "ActualSpeed 6" }, seen);

            // A handler added after a value came in gets that value at once.
            float late = 0;
            treadmill.ActualSpeedChanged += v => late = v;
            // 6 is the ActualSpeed left by the second SetDriveSpeed.
            Assert.Equal(6f, late);
        }
    }
}
