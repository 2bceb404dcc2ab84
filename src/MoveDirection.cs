public enum MoveDirection
{
    North,
    South,
    West,
    East
}
