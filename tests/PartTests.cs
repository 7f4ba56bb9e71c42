/*
 * Pins the 32-bit results of Fnv1aHasher.ComputeHash for null, empty, ASCII and single non-ASCII
 * input.
 */
using Xunit;

public class PartTests
{
    [Fact]
    public void Fnv1aHashesUtf16CodeUnits()
    {
        Assert.Equal(0u, Fnv1aHasher.ComputeHash(null));
        Assert.Equal(2166136261u, Fnv1aHasher.ComputeHash(""));
        Assert.Equal(3214735720u, Fnv1aHasher.ComputeHash("foobar"));
        Assert.Equal(2839424075u, Fnv1aHasher.ComputeHash("\u20ac"));
    }
}
