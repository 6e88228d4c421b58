using UnityEngine;
using System.Collections;

/// <summary>
/// Please attach this script to any CFX Prefab that doesn't show particles on Firefox or recent versions of Unity.
/// </summary>
public class CFX_ShurikenThreadFix : MonoBehaviour
{

    /// <summary>
    /// Filled on every enable and reused by WaitFrame, so exactly the systems stopped here are
    /// replayed.
    /// </summary>
    private ParticleSystem[] systems;
    void OnEnable()
    {
        systems = GetComponentsInChildren<ParticleSystem>();
        foreach (ParticleSystem system in systems) {

            // Stop and clear children too, so the delayed Play restarts each system from empty.
            system.Stop(true);
            system.Clear(true);
        }
        StartCoroutine("WaitFrame"); //Just wait one frame, play and done :D.
    }

    IEnumerator WaitFrame()
    {
        yield return null; //Wait one frame
        foreach (ParticleSystem system in systems)
        {
            system.Play(true);
        }
    }
}
