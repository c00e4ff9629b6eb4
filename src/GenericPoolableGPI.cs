using UnityEngine;

/// <summary>
/// A poolable that turns on other GO components when spawned.
/// </summary>
public class GenericPoolableGPI : Poolable
{
    [SerializeField]
    private GameObject[] enableOnSpawn;

    /// <summary>
    /// Base spawn handling runs first, then the listed objects are turned back on.
    /// </summary>
    public override void OnSpawned()
    {
        base.OnSpawned();
        Initialise();
    }

    private void Initialise()
    {
        for (int i = 0; i < enableOnSpawn.Length; i++)
        {
            enableOnSpawn[i].SetActive(true);
        }
    }
}
