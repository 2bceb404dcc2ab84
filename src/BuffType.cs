public enum BuffType
{
    ATTACK,
    DEFENSE,
    SPEED,
    SWAP
}
