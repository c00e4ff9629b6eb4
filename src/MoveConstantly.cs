/*
 * Moves the object every frame by a stored velocity vector, scaled by a fixed multiplier and the
 * game's scaled delta time, and lets other code read or change the vector's horizontal and
 * vertical parts. The x part also serves as the facing: GetDirection reports its sign, and
 * SetDirection flips it only when that sign disagrees with the one asked for.
 */
using UnityEngine;

/// <summary>
/// Moves something in a direction continually at a certain speed.
/// </summary>
public class MoveConstantly : MonoBehaviour
{
    public bool showDebugLogs;
    [SerializeField]
    private Vector3 movement;
    private Transform mTransform;
    private float smoothMovementCompensator = 50f; // This scales up the movement speed to adapt to smooth tracking	

    private void Start()
    {
        mTransform = transform;
        // Logging is forced off at start whatever the inspector holds, so logs appear only if the
        // flag is set true after Start.
        showDebugLogs = false;
    }

    void Update()
    {
        // Worked example: movement (0.1, -0.05, 0) with a scaled delta of 0.02 gives 0.1*50*0.02 =
        // 0.1 units right and 0.05 down per frame.
        mTransform.position += movement * smoothMovementCompensator * GameSpeed.gameScaledDeltaTime;
    }

    public int GetDirection()
    {
        if (movement.x > 0f) return 1;
        else if (movement.x < 0f) return -1;
        else return 0;
    }

    public void SetMovement(Vector3 newMovement)
    {
        if (showDebugLogs)
        {
            Debug.Log("SetMovement( " + newMovement + ")");
        }
        movement = newMovement;
    }

    public void SetDirection(int dir)
    {
        // Only the sign of dir counts; when x is zero or already has the requested sign, neither
        // branch fires and movement is unchanged.
        if (dir > 0 && movement.x < 0f)
        {
            InvertHorizontalDirection();
        }
        else if (dir < 0 && movement.x > 0f)
        {
            InvertHorizontalDirection();
        }
        else if (dir == 0)
        {
            Debug.LogError(gameObject.name + " told to SetDirection() with a value of 0. Pass in a positive or negative value.");
        }
    }

    public void InvertHorizontalDirection()
    {
        movement.x = -movement.x;
        if (showDebugLogs)
        {
            Debug.Log("X speed inverted to " + movement.x);
        }
    }

    public float GetDownwardSpeed()
    {
        return movement.y;
    }

    public void SetDownwardSpeed(float newSpeed)
    {
        movement.y = newSpeed;
    }

    public float GetStrafeSpeed()
    {
        return movement.x;
    }

    public void SetStrafeSpeed(float newSpeed)
    {
        if (showDebugLogs)
        {
            Debug.Log("<b>SetStrafeSpeed( " + newSpeed + ")</b>");
        }
        movement.x = newSpeed;
    }
}
