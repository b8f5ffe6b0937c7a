/// <summary>
/// A manager that Managers starts in its sequence and polls until it reports Started.
/// </summary>
public interface IGameManager
{
    ManagerStatus status { get; }

    void Startup();
}
