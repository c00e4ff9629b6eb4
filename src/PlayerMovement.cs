/*
 * Moves the player sideways at a constant speed in the player's current direction, and wraps it to
 * the opposite side once it passes plus or minus wrapThreshold, restoring y to the height saved in
 * Start.
 */
using UnityEngine;

public class PlayerMovement : MonoBehaviour
{
    [SerializeField]
    private Player player;
    private Transform mTransform;
    private float playerPosY;
    private float moveSpeed = 0.175f;
    [SerializeField]
    private float wrapThreshold = 4.750f;
    private float smoothMovementCompensator = 50f; // This scales up the movement speed to adapt to smooth tracking
    [SerializeField]
    private float playerPosYOffsetGifCapture = 0.5f; // Start a little higher for GIF capture

    private void Awake()
    {
        mTransform = transform;
        if (App.instance.gifCaptureMode)
        {
            // The offset is applied in Awake so that the y saved in Start already includes it.
            mTransform.position = new Vector3(mTransform.position.x, mTransform.position.y + playerPosYOffsetGifCapture, 0f);
        }
    }

    private void Start()
    {
        playerPosY = mTransform.position.y; // Save this for Wraparound
    }

    public void Move()
    {
        // Worked example: 0.175 * 50 * 0.02 delta * direction 1 gives 0.175 units to the right per
        // frame.
        Vector3 distance = new Vector3(moveSpeed * smoothMovementCompensator *
            GameSpeed.gameScaledDeltaTime * player.GetDirection(), 0f, 0f);
        mTransform.position += distance;
    }

    public void WraparoundEdges()
    {
        if (mTransform.position.x > wrapThreshold)
        {
            // Crossing past 4.75 puts the ship at exactly -4.75, the opposite edge, with y reset
            // and z at 0.
            mTransform.position = new Vector3(-wrapThreshold, playerPosY, 0f);
        }
        else if (mTransform.position.x < -wrapThreshold)
        {
            mTransform.position = new Vector3(wrapThreshold, playerPosY, 0f);
        }
    }
}
