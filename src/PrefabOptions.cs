using UnityEngine;

/// <summary>
/// The base of the options that a prefab carries.
/// </summary>
public class PrefabOptions : MonoBehaviour
{
}
