/*
 * Checks that Buff.Tick keeps a new buff's duration of 2 on its first call and then counts down,
 * returning false once the duration reaches 0.
 */
using Xunit;

public class BuffTests
{
    [Fact]
    public void NewBuffKeepsItsDurationOnTheFirstTickAndLosesOneAfter()
    {
        var buff = new Buff(BuffType.ATTACK, 2);

        Assert.True(buff.Tick());
        Assert.Equal(2, buff.Duration);
        Assert.False(buff.Tick() && buff.Tick());
        Assert.Equal(0, buff.Duration);
    }
}
