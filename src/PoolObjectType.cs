/// <summary>
/// Pooled object types.
/// </summary>
public enum PoolObjectType
{
    /// <summary>
    /// NULL is the first value, so it is the default for an unset field.
    /// </summary>
    NULL,

    // Bullets
    Bullet1,
    Bullet2,
    Bullet3,
    Bullet4,
    Bullet5,

    Enemy,

    EnemyDeath,
    EnemySuicide,

    // "TEST" doesn't represent any pooled object
    TEST
}
