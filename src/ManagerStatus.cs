/// <summary>
/// The first value is the default, so a manager whose Startup has not run never reads as Started.
/// </summary>
public enum ManagerStatus
{
    Shutdown,
    Started
}
