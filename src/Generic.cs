/*
 * Static helpers that move transforms, apply inverse-square pulls to rigidbodies, and compute
 * directions, angles, orbit and oscillation positions, plus a factorial and a decibel conversion.
 * Apart from two public static fields they keep no state: each call either sets a transform, adds
 * a force or returns a value. The stepwise movers scale by Time.fixedDeltaTime, so they expect one
 * call per FixedUpdate. MoveTowardsCurved is a coroutine and must be run with StartCoroutine.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;



public static class Generic 
{
    #region Very Basic Movement
    public static float intensityThreshold = 0.000000000001f;

    public static float genericSymmetricScale =0;
    /// <summary>
    /// Moves at a constant velocity units per second and stops once within 0.1 units. Each step is
    /// velocity times fixedDeltaTime, whatever distance remains.
    /// </summary>
    public static void MoveTowards(GameObject obj, Vector3 targetPosition, float velocity)
    {
        if (Vector3.Distance(obj.transform.position, targetPosition) > 0.1f)
        {
            Vector3 axis = targetPosition - obj.transform.position;
            axis.Normalize();
            obj.transform.position += axis * velocity * Time.fixedDeltaTime;
        }
    }
    /// <summary>
    /// Interpolates from the position captured on the first frame over duration seconds, yielding
    /// once per frame. The curve scales the Lerp factor, which Lerp clamps to 0..1. For duration 2,
    /// at 1 s t is 0.5; a curve value of 0.5 places the object 25% of the way.
    /// </summary>
    public static IEnumerator MoveTowardsCurved(GameObject obj, float duration, Vector3 targetPosition, AnimationCurve speedCurve)
    {
        float startTime = Time.time;
        Vector3 startPosition = obj.transform.position;

        while (Time.time - startTime < duration)
        {
            float t = (Time.time - startTime) / duration;
            float speedMultiplier = speedCurve.Evaluate(t);
            // If speedMultiplier is 1, t*1 gives a straight linear path.
            obj.transform.position = Vector3.Lerp(startPosition, targetPosition, t * speedMultiplier);
            yield return null;
        }
        obj.transform.position = targetPosition;
    }

    public static void ApproximateTowards(GameObject obj, Vector3 targetPosition, float time, float rangeLimit)
    {
        if (Vector3.Distance(obj.transform.position, targetPosition) > rangeLimit)
        {
            Vector3 axis = targetPosition - obj.transform.position;
            // The object moves at distance/time units per second, so each tick covers the same
            // fraction of what is left. For example, at distance 2 and time 1 the step per 0.02 s tick is 0.04.
            float velocity = axis.magnitude / time;
            obj.transform.position += axis.normalized * velocity * Time.fixedDeltaTime;
        }
        else
        {
            // Inside rangeLimit it snaps to the target, because the proportional steps only shrink
            // the gap and never close it.
            obj.transform.position = targetPosition;
        }
    }
    //very basic gravity
    public static void GravitateTowards(Rigidbody rb,Vector3 gravitationalPoint,float pull)
    {
        Vector3 heading = gravitationalPoint - rb.position;
        float sqrDistance = heading.sqrMagnitude;
        heading.Normalize();
        // Strength is pull over squared distance: pull 10 at distance 2 gives 2.5, added as a
        // force on every call.
        float strength = pull / sqrDistance;
        rb.AddForce(heading*strength);

    }
    /// <summary>
    /// The Vector3 target is converted to Vector2, which drops z, so only x and y take part.
    /// </summary>
    public static void GravitateTowards2D(Rigidbody2D rb2D, Vector3 gravitationalPoint, float pull)
    {
        Vector2 point = gravitationalPoint;
        Vector2 heading = point - rb2D.position;
        float sqrDistance = heading.sqrMagnitude;
        heading.Normalize();
        float strength = pull / sqrDistance;
        rb2D.AddForce(heading * strength);

    }
    public static void GravitateTowards2D(Rigidbody2D rb2D, Vector2 gravitationalPoint, float pull)
    {
        Vector2 heading = gravitationalPoint - rb2D.position;
        float sqrDistance = heading.sqrMagnitude;
        heading.Normalize();
        float strength = pull / sqrDistance;
        rb2D.AddForce(heading * strength);

    }


    public static void AimAt(GameObject obj, Vector3 objective)
    {
        // Points the object's forward axis at objective, with world up as the up hint.
        obj.transform.rotation = Quaternion.LookRotation(objective - obj.transform.position, Vector3.up);

    }
    /// <summary>
    /// All overloads return finish minus start, unnormalised, so its magnitude is the distance.
    /// </summary>
    public static Vector3 Direction(Vector3 start, Vector3 finish)
    {
        return finish-start;
    }
    public static Vector3 Direction(Vector3 start, GameObject finish)
    {
        return finish.transform.position - start;
    }
    public static Vector3 Direction(GameObject start, Vector3 finish)
    {
        return finish-start.transform.position;
    }
    public static Vector3 Direction(GameObject start, GameObject finish)
    {
        return finish.transform.position - start.transform.position;
    }

    public static Vector3 SineCosineTangent(GameObject obj, Vector3 relativepoint)
    {
        Vector3 direction = (obj.transform.position - relativepoint).normalized;
        Vector3 result = Vector3.zero;
        // Vector3.Angle gives 0..180 from world +x. When obj is not above relativepoint, the angle
        // is mirrored to 360 minus that value to cover a full turn. For obj directly left at equal
        // height: angle 180, mirrored to 180, so sine is about 0 and cosine is -1.
        float angleToUse = obj.transform.position.y > relativepoint.y ? Vector3.Angle(direction, Vector3.right) : 360-Vector3.Angle(direction, Vector3.right);

        angleToUse *= Mathf.Deg2Rad;

        result.x = Mathf.Sin(angleToUse);
        result.y = Mathf.Cos(angleToUse);
        // The result packs sine in x, cosine in y and tangent in z.
        result.z = Mathf.Tan(angleToUse);
        return result;

    }
    /// <summary>
    /// Same computation as the GameObject overload, using a raw position.
    /// </summary>
    public static Vector3 SineCosineTangent(Vector3 obj, Vector3 relativepoint)
    {
        Vector3 direction = (obj - relativepoint).normalized;
        Vector3 result = Vector3.zero;
        float angleToUse = obj.y > relativepoint.y ? Vector3.Angle(direction, Vector3.right) : 360 - Vector3.Angle(direction, Vector3.right);
        
        angleToUse *= Mathf.Deg2Rad;

        result.x = Mathf.Sin(angleToUse);
        result.y = Mathf.Cos(angleToUse);
        result.z = Mathf.Tan(angleToUse);
        return result;

    }


    public static Vector3 OrbitPoints2D(Vector3 referencePoint, float radius, float angle)
    {
        //angle is to be given in degrees
        float x = referencePoint.x + Mathf.Cos(angle * Mathf.Deg2Rad) * radius;
        float y = referencePoint.y + Mathf.Sin(angle * Mathf.Deg2Rad) * radius;
        // Point on a circle in the xy plane that keeps the reference z. With radius 2 and angle
        // 90, it is 2 units above the reference point.
        return new Vector3(x,y,referencePoint.z);
    }


    /// <summary>
    /// One position per object, in the same order as the input array.
    /// </summary>
    public static Vector3[] GetPolygonPoints(GameObject[] objects)
    {
        Vector3[] points = new Vector3[objects.Length];
        for(int i = 0; i < objects.Length; i++)
        {
            points[i] = objects[i].transform.position;
        }
        return points;

    }

    public static void Oscillate(GameObject obj, Vector3 midpoint, Vector3 direction, float amplitude, float speed, float offset)
    {
        direction = direction.normalized;
        // The position is set absolutely rather than added: midpoint + direction × amplitude ×
        // sin(time × speed + offset). One full cycle takes 2π / speed seconds.
        float positionAfterOscillation = Mathf.Sin(Time.time * speed+offset)*amplitude;
        obj.transform.position = midpoint + direction*positionAfterOscillation;
    }

    public static long Factorial(int number)
    {
        if (number == 0)
        {
            return 1;
        }
        else
        {
            // Recurses down to 0, which returns 1; Factorial(5) is 5·4·3·2·1 = 120.
            return number * Factorial(number - 1);
        }
    }

    public static float decibelMeasure(float intensity)
    {
        // The level is measured relative to intensityThreshold: an intensity of 1e-10 is 100 times
        // the threshold, giving 10 × log10(100) = 20 dB.
        return 10 * Mathf.Log10(intensity/intensityThreshold);
    }
    #endregion
}
