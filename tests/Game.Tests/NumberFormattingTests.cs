/*
 * Checks that formatNumber turns four values, from 999 up to 1e93, into the text the HUD shows.
 */
using Xunit;

public class NumberFormattingTests
{
    [Theory]
    [InlineData(999, "999.0")]
    [InlineData(1234567, "1.2M")]
    [InlineData(1e15, "1.0aa")]
    [InlineData(1e93, "1.0aaa")]
    public void FormatsAsTheHudShowsIt(double value, string shown)
    {
        Assert.Equal(shown, NumberFormatting.formatNumber(value));
    }
}
