/// <summary>
/// A buff with a type and a remaining duration. Tick skips the decrement the first time after
/// creation or Refresh: for a duration of 2, the ticks return true, true (now 1), then false (now
/// 0).
/// </summary>
public class Buff
{
    public BuffType Type { get; private set; }
    public int Duration { get; private set; }

    private bool _isNew = true;

    public Buff(BuffType type, int duration)
    {
        Type = type;
        Duration = duration;
    }

    public bool Tick()
    {
        if (_isNew)
        {
            _isNew = false;
        }
        else
        {
            Duration -= 1;
        }

        return Duration > 0;
    }
    
    public void Refresh(Buff newBuff)
    {
        Duration = newBuff.Duration;
        _isNew = true;
    }
}
