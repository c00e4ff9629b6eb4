/*
 * Drives the player in demo mode. It picks a random x target between the current position and an
 * edge bound; once the ship passes that target in its travel direction, it moves the bound to the
 * other side, picks a new target, and switches direction while shooting.
 */
using UnityEngine;

public class PlayerDemo : MonoBehaviour
{
    private float demoTargetPos;
    [SerializeField]
    private Player player;
    private float demoScreenMax = 3.250f;

    private void Start()
    {
        SetRandomTargetPos();
    }

    private void Update()
    {
        CheckDemoMovement();
    }

    private void CheckDemoMovement()
    {
        if (player.GetDirection() > 0 && transform.position.x > demoTargetPos ||
            player.GetDirection() < 0 && transform.position.x < demoTargetPos)
        {
            ReachedTarget();
        }
    }

    private void ReachedTarget()
    {
        // The bound alternates sign, 3.25 then -3.25, so each new target lies toward the side the
        // ship is about to head.
        demoScreenMax = -demoScreenMax;
        SetRandomTargetPos();
        player.SwitchNShoot(true, true);
    }

    private void SetRandomTargetPos()
    {
        demoTargetPos = Random.Range(transform.position.x, demoScreenMax);
    }
}
