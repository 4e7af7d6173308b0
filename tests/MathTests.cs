using Rage;
using Xunit;

public class MathTests
{
    private static void AssertNear(Vector3 expected, Vector3 actual)
    {
        Assert.Equal(expected.X, actual.X, 4);
        Assert.Equal(expected.Y, actual.Y, 4);
        Assert.Equal(expected.Z, actual.Z, 4);
    }

    [Fact]
    public void RotatorSurvivesTheQuaternionAndItsAxes()
    {
        var rotator = new Rotator(20f, -35f, 130f);
        rotator.ToQuaternion().GetAxes(out Vector3 x, out Vector3 y, out Vector3 z);

        Rotator back = Quaternion.FromAxes(x, y, z).ToRotation();

        Assert.Equal(20f, back.Pitch, 3);
        Assert.Equal(-35f, back.Roll, 3);
        Assert.Equal(130f, back.Yaw, 3);
    }

    [Fact]
    public void YawTurnsNorthTowardsWestAndPitchRaisesTheNose()
    {
        AssertNear(new Vector3(-1f, 0f, 0f), new Rotator(0f, 0f, 90f).ToQuaternion().ToVector());
        AssertNear(new Vector3(0f, 0f, 1f), new Rotator(90f, 0f, 0f).ToQuaternion().ToVector());
        AssertNear(new Vector3(0f, 0f, 1f), new Rotator(0f, 0f, 90f).ToQuaternion().GetAxis(Axis.Z));
    }

    [Fact]
    public void StraightUpKeepsItsYawInTheRollFreeForm()
    {
        Rotator back = new Rotator(90f, 0f, 45f).ToQuaternion().ToRotation();

        Assert.Equal(90f, back.Pitch, 3);
        Assert.Equal(0f, back.Roll, 3);
        Assert.Equal(45f, back.Yaw, 3);
    }

    [Fact]
    public void DirectionHeadingAndOrientationAgree()
    {
        var direction = new Vector3(3f, -3f, 0f).ToNormalized();

        Assert.Equal(225f, MathHelper.ConvertDirectionToHeading(direction), 3);
        AssertNear(direction, MathHelper.ConvertHeadingToDirection(225f));
        AssertNear(direction, direction.ToQuaternion().ToVector());
    }

    [Fact]
    public void ProjectionAnglesAndDistances()
    {
        var velocity = new Vector3(3f, 4f, 12f);

        AssertNear(new Vector3(0f, 4f, 0f), velocity.ProjectOnTo(new Vector3(0f, 2f, 0f)));
        Assert.Equal(13f, velocity.Length, 4);
        Assert.Equal(5f, Vector3.Distance2D(Vector3.Zero, velocity), 4);
        Assert.Equal(90f, Vector3.Angle(new Vector3(1f, 0f, 0f), Vector3.WorldUp), 3);
        AssertNear(new Vector3(0f, 0f, 1f), Vector3.Cross(new Vector3(1f, 0f, 0f), new Vector3(0f, 1f, 0f)));
    }

    [Fact]
    public void InterpolationStopsAtTheTarget()
    {
        var target = new Vector3(10f, 0f, 0f);

        AssertNear(new Vector3(5f, 0f, 0f), MathHelper.InterpolateTo(Vector3.Zero, target, 0.25f, 2f));
        AssertNear(target, MathHelper.InterpolateTo(Vector3.Zero, target, 1f, 6f));
    }

    [Fact]
    public void ReadingTimeCountsWords()
    {
        Assert.Equal(2000u, MathHelper.EstimateReadingSpeed("five  words to be\tread", 150u));
        Assert.Equal(0.5f, MathHelper.Unlerp(1000f, 19500f, 10250f), 4);
    }
}
