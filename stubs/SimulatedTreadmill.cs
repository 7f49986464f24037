// Stand-in for a treadmill, which cannot be had here: a simulated device that serves the
// TreadmillDirectControl service through IService and answers from what it was given.
// The belt and the elevator reach what is set at once.
namespace XDOPLib
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// A simulated treadmill's TreadmillDirectControl service.
    /// </summary>
    public class SimulatedTreadmill : IService
    {
        private string serviceTypeIdentifier;
        private string id;
        private bool loaded;
        private IServiceCallback callbacks;
        private Dictionary<string, object> ranges = new Dictionary<string, object>();
        private Dictionary<string, object> variables = new Dictionary<string, object>();

        public event ILoadServiceCallback ServiceLoading;

        /// <summary>
        /// Constructor: the service type identifier, the id and the ranges that the Get...Range actions give.
        /// </summary>
        public SimulatedTreadmill(string serviceTypeIdentifier, string id,
            float minSpeed, float maxSpeed,
            byte minIndex, byte maxIndex, float minValue, float maxValue,
            float minGrade, float maxGrade)
        {
            this.serviceTypeIdentifier = serviceTypeIdentifier;
            this.id = id;
            ranges.Add("minSpeed", minSpeed);
            ranges.Add("maxSpeed", maxSpeed);
            ranges.Add("minIndex", minIndex);
            ranges.Add("maxIndex", maxIndex);
            ranges.Add("minValue", minValue);
            ranges.Add("maxValue", maxValue);
            ranges.Add("minGrade", minGrade);
            ranges.Add("maxGrade", maxGrade);
            foreach (string name in new string[] { "Acceleration", "ActualGrade", "ActualSpeed", "FinalGrade", "FinalSpeed" })
                variables.Add(name, 0f);
            variables.Add("DriveStatus", (byte)0);
            variables.Add("ElevatorStatus", (byte)0);
        }

        public string ServiceTypeIdentifier
        {
            get { return serviceTypeIdentifier; }
        }

        public string Id
        {
            get { return id; }
        }

        public bool ServiceLoaded
        {
            get { return loaded; }
        }

        public void LoadService()
        {
            if (ServiceLoading != null)
                ServiceLoading(id, true);
            loaded = true;
            if (ServiceLoading != null)
                ServiceLoading(id, false);
        }

        public void AddCallback(IServiceCallback callback)
        {
            callbacks += callback;
        }

        public void RemoveCallback(IServiceCallback callback)
        {
            callbacks -= callback;
        }

        public object QueryVariable(string name)
        {
            return variables[name];
        }

        public void InvokeAction(string actionName, Dictionary<string, object> inArguments, ref Dictionary<string, object> outArguments)
        {
            switch (actionName)
            {
                case "GetDriveSpeedRange":
                    Give(outArguments, ranges, "minSpeed", "maxSpeed");
                    break;
                case "GetDriveAccelDecelRange":
                    Give(outArguments, ranges, "minIndex", "maxIndex", "minValue", "maxValue");
                    break;
                case "GetElevatorGradeRange":
                    Give(outArguments, ranges, "minGrade", "maxGrade");
                    break;
                case "SetDriveSpeed":
                    float speed = (float)inArguments["speed"];
                    Set("FinalSpeed", speed);
                    Set("Acceleration", (float)inArguments["acceleration"]);
                    Set("ActualSpeed", speed);
                    Set("DriveStatus", (byte)(speed > 0 ? 1 : 0));
                    break;
                case "SetElevatorGrade":
                    float grade = (float)inArguments["grade"];
                    Set("FinalGrade", grade);
                    Set("ActualGrade", grade);
                    Set("ElevatorStatus", (byte)(grade != 0 ? 1 : 0));
                    break;
                case "GetDriveStatus":
                    outArguments["driveStatus"] = variables["DriveStatus"];
                    outArguments["actualSpeed"] = variables["ActualSpeed"];
                    outArguments["finalSpeed"] = variables["FinalSpeed"];
                    outArguments["acceleration"] = variables["Acceleration"];
                    break;
                case "GetElevatorStatus":
                    outArguments["elevatorStatus"] = variables["ElevatorStatus"];
                    outArguments["actualGrade"] = variables["ActualGrade"];
                    outArguments["finalGrade"] = variables["FinalGrade"];
                    break;
                default:
                    throw new ArgumentException("Unknown action: " + actionName);
            }
        }

        private static void Give(Dictionary<string, object> outArguments, Dictionary<string, object> values, params string[] names)
        {
            foreach (string name in names)
                outArguments[name] = values[name];
        }

        // Stores the variable and, when its value changes, hands it to every added callback.
        private void Set(string name, object value)
        {
            if (variables[name].Equals(value))
                return;
            variables[name] = value;
            if (callbacks != null)
                callbacks("VariableChanged", this, name, value);
        }
    }
}
