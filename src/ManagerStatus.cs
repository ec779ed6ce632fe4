using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using LitJson;
using Purchasing;
using UnityEngine.Purchasing;
using Stores;
using HelperScripts;
using UnityEngine.Events;
using UnityEngine.Purchasing.Security;

/// <summary>
/// An unset field of this type defaults to Shutdown, the first value.
/// </summary>
public enum ManagerStatus
{
    Shutdown,
    Initializing,
    Started
}
