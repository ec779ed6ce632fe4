/*
 * Lifecycle states that an IGameManager reports through its status property.
 */
using UnityEngine;
using UnityEngine.UI;
using LitJson;
using Stores;
using UnityEngine.Events;

public enum ManagerStatus
{
    Shutdown,
    Initializing,
    Started
}
