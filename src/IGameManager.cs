/*
 * Contract for a manager that reports its status and starts on request.
 */
using UnityEngine;

public interface IGameManager
{
    ManagerStatus status { get; }
    void Startup();
}
