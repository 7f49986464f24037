// Stand-in for the treadmill maker's device library (namespace XDOPLib), which cannot be had here:
// only the members that src/ uses. A real program is handed an IService by that library.
namespace XDOPLib
{
    using System.Collections.Generic;

    /// <summary>
    /// Called when a service starts (startLoading true) and ends (false) loading.
    /// </summary>
    public delegate void ILoadServiceCallback(string serviceId, bool startLoading);

    /// <summary>
    /// Called with the name and new value of each variable of a service that changes.
    /// </summary>
    public delegate void IServiceCallback(string reason, IService service, string varName, object value);

    /// <summary>
    /// A service of a device: its variables, its actions and its loading.
    /// </summary>
    public interface IService
    {
        string ServiceTypeIdentifier { get; }

        string Id { get; }

        bool ServiceLoaded { get; }

        event ILoadServiceCallback ServiceLoading;

        void LoadService();

        void AddCallback(IServiceCallback callback);

        void RemoveCallback(IServiceCallback callback);

        /// <summary>
        /// Runs the action with the in-arguments by name, and fills outArguments with its out-arguments by name.
        /// </summary>
        void InvokeAction(string actionName, Dictionary<string, object> inArguments, ref Dictionary<string, object> outArguments);

        object QueryVariable(string name);
    }
}
