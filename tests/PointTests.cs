using UnityEngine;
using Xunit;

public class PointTests
{
    [Fact]
    public void PointKeepsXAndYAndWidensTheTime()
    {
        // Expects x and y from the 3D position kept and time equal to 0.5.
        Point point = new Point(new Vector3(1, 2, 3), 0.5f, 4, 0.25f);
        Assert.Equal(1, point.pos.x);
        Assert.Equal(2, point.pos.y);
        Assert.Equal(0.5, point.time);
    }
}
