using UnityEngine;


/// Extension methods for MoveDirection.
public static class MoveDirectionExtensions
{
    /// Returns the unit vector pointing along the direction.
    public static Vector2 GetVec(this MoveDirection dir) => dir switch
    {
        MoveDirection.North => Vector2.up,
        MoveDirection.South => Vector2.down,
        MoveDirection.West => Vector2.left,
        MoveDirection.East => Vector2.right,
        _ => Vector2.zero
    };
}
