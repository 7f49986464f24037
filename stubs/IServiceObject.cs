// Stand-in for the part of the treadmill maker's device library that generated service classes
// implement (namespace CodeGenerator), which cannot be had here: only the members that src/ has.
namespace CodeGenerator
{
    /// <summary>
    /// A generated service class: lets a caller load and identify the service it wraps.
    /// </summary>
    public interface IServiceObject
    {
        string ServiceType { get; }

        string ServiceId { get; }

        bool IsServiceOfType(string serviceType);

        void LoadService();

        bool ServiceLoaded { get; }

        int MajorVersion { get; }

        int MinorVersion { get; }

        event XDOPLib.ILoadServiceCallback ServiceLoading;
    }
}
