/*
 * Minimal IGameManager pattern that reports Started at once; it is not part of the Managers start
 * list.
 */
using UnityEngine;

public class TemplateManager : Singletone<TemplateManager>, IGameManager
{
    public ManagerStatus status { get; private set; }

    public void Startup()
    {
        Debug.Log("Player manager starting...");

        status = ManagerStatus.Started;
    }
}
