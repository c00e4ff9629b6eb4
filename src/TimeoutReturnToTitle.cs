/*
 * After StartTimer it waits timeoutDuration seconds, then fades out the music and wipes to the
 * Title scene; CancelTimer stops the wait by disabling the component.
 */
using UnityEngine;

public class TimeoutReturnToTitle : MonoBehaviour
{
    private float timeoutTime;
    private bool timedOut;

    [SerializeField]
    private float timeoutDuration = 30f;

    public void StartTimer()
    {
        timeoutTime = Time.time + timeoutDuration;
        enabled = true;
    }

    public void CancelTimer()
    {
        enabled = false;
    }

    private void Update()
    {
        // timedOut is never cleared, so the timeout fires at most once per instance, even if
        // StartTimer is called again.
        if (!timedOut && Time.time >= timeoutTime)
        {
            Timeout();
        }
    }

    private void Timeout()
    {
        Debug.Log("Timeout!");
        timedOut = true;
        Jukebox.reference.FadeOutMain(0.500f);
        ScreenWipe.instance.StartScreenWipeThenLoadLevel("Title");
    }
}
