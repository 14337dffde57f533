/*
 * Checks Generic's static helpers on a bare object: stepping and curved movement, inverse-square
 * pulls on 3D and 2D bodies, aiming and direction, angle functions, orbit points, factorial and
 * decibels.
 */
using System;
using UnityEngine;
using Xunit;

public class GenericTests : SceneTest
{
    readonly GameObject obj;

    public GenericTests() => obj = new GameObject("Object");

    [Fact]
    public void MovementStepsTowardTargets()
    {
        Vector3 target = new Vector3(2, 0, 0);
        // The first call moves 0.1 toward a target 2 away. From 1.95, which is 0.05 short, the
        // object stays put.
        Generic.MoveTowards(obj, target, 5);
        Near(new Vector3(0.1f, 0, 0), obj.transform.position);
        obj.transform.position = new Vector3(1.95f, 0, 0);
        Generic.MoveTowards(obj, target, 5);
        Near(new Vector3(1.95f, 0, 0), obj.transform.position);

        obj.transform.position = new Vector3();
        // Far from the target it moves the full 1. From 1.6, which is 0.4 short, it lands on the
        // target itself.
        Generic.ApproximateTowards(obj, new Vector3(50, 0, 0), 1, 0.5f);
        Near(new Vector3(1, 0, 0), obj.transform.position);
        obj.transform.position = new Vector3(1.6f, 0, 0);
        Generic.ApproximateTowards(obj, target, 1, 0.5f);
        Near(target, obj.transform.position);

        obj.transform.position = new Vector3();
        AnimationCurve steady = new AnimationCurve(new Keyframe(0, 1), new Keyframe(1, 1));
        obj.AddComponent<Scripts>().StartCoroutine(Generic.MoveTowardsCurved(obj, 1, new Vector3(10, 0, 0), steady));
        Frames(30);
        Near(new Vector3(5, 0, 0), obj.transform.position);
        Frames(40);
        Vector3 end = obj.transform.position;
        // One more frame leaves the position unchanged, so the routine has ended, within 0.2 of x
        // = 10.
        Frames(1);
        Assert.Equal(end, obj.transform.position);
        Assert.InRange(end.x, 9.8f, 10f);

        float time = Time.time;
        Generic.Oscillate(obj, new Vector3(1, 1, 1), new Vector3(0, 2, 0), 3, 2, 0.5f);
        // The expected y is 1 + 3·sin(2·time + 0.5), so the axis length of 2 does not scale the
        // swing.
        Near(new Vector3(1, 1 + 3 * (float)Math.Sin(time * 2 + 0.5f), 1), obj.transform.position);
    }

    [Fact]
    public void GravityPullsByInverseSquare()
    {
        Rigidbody body = obj.AddComponent<Rigidbody>();
        body.position = new Vector3(0, 2, 0);
        // A strength of 8 over a distance of 2 gives 8 / 2² = 2 toward the origin. With mass 1,
        // AddForce turns that into −2·fixedDeltaTime of velocity.
        Generic.GravitateTowards(body, new Vector3(), 8);
        Near(new Vector3(0, -2 * Time.fixedDeltaTime, 0), body.velocity);

        Rigidbody2D body2D = obj.AddComponent<Rigidbody2D>();
        body2D.position = new Vector2(3, 0);
        // The target's z of 5 plays no part: the distance of 3 gives 9 / 3² = 1 along −x.
        Generic.GravitateTowards2D(body2D, new Vector3(0, 0, 5), 9);
        Assert.Equal(-Time.fixedDeltaTime, body2D.velocity.x, 5);
        Generic.GravitateTowards2D(body2D, new Vector2(3, 2), 4);
        Assert.Equal(Time.fixedDeltaTime, body2D.velocity.y, 5);
    }

    [Fact]
    public void AimAndDirection()
    {
        GameObject other = new GameObject("Other");
        obj.transform.position = new Vector3(1, 0, 1);
        other.transform.position = new Vector3(4, 0, 5);
        Generic.AimAt(obj, other.transform.position);
        // The offset (3, 0, 4) has length 5, so forward becomes (0.6, 0, 0.8).
        Near(new Vector3(0.6f, 0, 0.8f), obj.transform.forward);

        Vector3 direction = new Vector3(3, 0, 4);
        Near(direction, Generic.Direction(obj.transform.position, other.transform.position));
        Near(direction, Generic.Direction(obj.transform.position, other));
        Near(direction, Generic.Direction(obj, other.transform.position));
        Near(direction, Generic.Direction(obj, other));
    }

    [Fact]
    public void Geometry()
    {
        float s = (float)Math.Sqrt(0.5);
        obj.transform.position = new Vector3(1, 1, 0);
        // At 45° the sine and cosine are both √0.5 and the tangent is 1. Below the axis, the sine
        // and tangent turn negative.
        Near(new Vector3(s, s, 1), Generic.SineCosineTangent(obj, new Vector3()));
        obj.transform.position = new Vector3(1, -1, 0);
        Near(new Vector3(-s, s, -1), Generic.SineCosineTangent(obj, new Vector3()));
        Near(new Vector3(-s, s, -1), Generic.SineCosineTangent(new Vector3(2, 0, 0), new Vector3(1, 1, 0)));

        // At 90° the point lies one radius above the centre on y, with z kept.
        Near(new Vector3(1, 3, 2), Generic.OrbitPoints2D(new Vector3(1, 1, 2), 2, 90));

        GameObject other = new GameObject("Other");
        other.transform.position = new Vector3(7, 8, 9);
        Assert.Equal(new[] { obj.transform.position, other.transform.position }, Generic.GetPolygonPoints(new[] { obj, other }));
    }

    [Fact]
    public void FactorialAndDecibels()
    {
        Assert.Equal(1, Generic.Factorial(0));
        Assert.Equal(120, Generic.Factorial(5));
        // Both cases fit 10·log10 of intensity over the threshold: an equal intensity gives 0 dB,
        // and ten times it gives 10 dB.
        Assert.Equal(0f, Generic.decibelMeasure(Generic.intensityThreshold), 4);
        Assert.Equal(10f, Generic.decibelMeasure(10 * Generic.intensityThreshold), 4);
    }
}
