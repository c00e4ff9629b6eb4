using UnityEngine;

/// <summary>
/// Shows one object at a time from objectList and moves to the next every cycleDelay seconds, going
/// back to the first after the last. It starts either on Awake or when StartCycling is called.
/// </summary>
public class CycleThroughObjectsOnTimer : MonoBehaviour
{
    [SerializeField]
    private GameObject[] objectList = null;

    [SerializeField]
    private float cycleDelay = 3f;

    [SerializeField]
    private bool cycleOnAwake = false;

    private float nextChangeTime;
    private int currentObjectIndex;
    private bool cycling = false;

    void Awake () 
	{
		for (int i = 0; i < objectList.Length; i++)
        {
            objectList[i].SetActive(false);
        }
        // Without cycleOnAwake, the component disables itself so Update does not run until
        // StartCycling turns it back on.
        if (cycleOnAwake)
            StartCycling();
        else
            enabled = false;
	}

    /// <summary>
    /// Needs at least one object in the list. It always starts again from index 0, even if it is
    /// already cycling.
    /// </summary>
    public void StartCycling()
    {
        cycling = true;
        objectList[0].SetActive(true);
        currentObjectIndex = 0;
        SetNextChangeTime();
        enabled = true;
    }

    private void ShowNext()
    {
        objectList[currentObjectIndex].SetActive(false);
        currentObjectIndex++;
        // Goes back to the start. With 3 objects, index 2 becomes 3, which is not below the
        // length, so it resets to 0.
        if (currentObjectIndex >= objectList.Length)
        {
            currentObjectIndex = 0;
        }
        objectList[currentObjectIndex].SetActive(true);
        SetNextChangeTime();
    }

    private void SetNextChangeTime()
    {
        // The next deadline is counted from the frame when the change happened, so any lateness
        // past a deadline carries into the next one.
        nextChangeTime = Time.time + cycleDelay;
    }

    private void Update()
    {
        if(!cycling)
            return;

        if (Time.time >= nextChangeTime)
        {
            ShowNext();
        }
    }
}
