using UnityEngine;
using DradaVia.Utils;

public static class Utils
{
	/// <summary>
	/// Representative angle in the range -π to ( π - a small value)
	/// </summary>
	/// <returns>The angle.</returns>
	/// <param name="angle">Angle.</param>
	public static float UnwrapAngle( float angle)
	{
		// Works in radians and returns a value in [-π, π). For example, 3π/2 returns -π/2 and π
		// returns -π. Each loop pass shifts by one full turn.
		while (angle < -Mathf.PI)
			angle += 2.0f * Mathf.PI;
		while (angle >= Mathf.PI)
			angle -= 2.0f * Mathf.PI;
		return angle;
	}

	/// <summary>
	/// Linearly interpolate between a and b.
	/// </summary>
	/// <returns>The interpolated value.</returns>
	/// <param name="a">The start value.</param>
	/// <param name="b">The end value.</param>
	/// <param name="p">The interpolation parameter in the range zero to one.</param>
	public static float Lerp( float a, float b, float p)
	{
		// p is not clamped, so values outside 0..1 extrapolate past a or b.
		return a + ( b - a) * p;
	}

	/// <summary>
	/// Linearly interpolate between a and b.
	/// </summary>
	/// <returns>The interpolated value.</returns>
	/// <param name="a">The start value.</param>
	/// <param name="b">The end value.</param>
	/// <param name="p">The interpolation parameter in the range zero to one.</param>
	public static Vector3 Lerp( Vector3 a, Vector3 b, float p)
	{
		return a + ( b - a) * p;
	}

	/// <summary>
	/// Quadratic interpolation between a and b.
	/// </summary>
	/// <returns>The interpolated value.</returns>
	/// <param name="a">The start value.</param>
	/// <param name="b">The end value.</param>
	/// <param name="p">The interpolation parameter in the range zero to one.</param>
	public static float QuadInterp( float a, float b, float p)
	{
		float d = (b - a);
		// Eases in and out. With a = 0 and b = 10, p = 0.25 gives 1.25, p = 0.5 gives 5 and p = 1
		// gives 10.
		p *= 2.0f;
		if( p < 1.0f)
			return p * p * ( d / 2.0f) + a;
		--p;
		return ( p * ( p - 2.0f) - 1.0f) * ( -d / 2.0f) + a;
	}
	
	/// <summary>
	/// Differentiation of QuadInterp
	/// </summary>
	/// <returns>The interpolation gradient between a and b.</returns>
	/// <param name="a">The start value.</param>
	/// <param name="b">The end value.</param>
	/// <param name="p">The interpolation parameter in the range zero to one.</param>
	public static float QuadGradient( float a, float b, float p, float distance)
	{
		// A zero distance gives infinity or NaN. The slope peaks at p = 0.5, where a = 0, b = 10
		// and distance = 5 give 4.
		float fullGradient = ( b - a) / distance;

		p *= 2.0f;
		if ( p > 1.0f) p = 2.0f - p;

		return 2.0f * p * fullGradient;
	}

	/// <summary>
	/// Singing the praises of http://wiki.unity3d.com/index.php/SmoothLookAt which is the source for much of the code here.
	/// </summary>
	/// <returns>The angle.</returns>
	/// <param name="angle">Angle.</param>
	/// <param name="targetAngle">Target angle.</param>
	/// <param name="rotationSpeed">Rotation speed.</param>
	public static float RotateTowards( float angle, float targetAngle, float rotationSpeed)
	{
		// Takes degrees but unwraps in radians, so it turns the short way. Going from 350 toward
		// 10 targets 370, not 10, and the result can leave 0..360.
		float rotationAngle = UnwrapAngle( ( targetAngle - angle) * Mathf.Deg2Rad);
		return LerpTowards( angle, angle + rotationAngle * Mathf.Rad2Deg, rotationSpeed);
	}

	/// <summary>
	/// Walk from a to target with constant speed around the right speed.
	/// </summary>
	/// <returns>The towards.</returns>
	/// <param name="a">The start value.</param>
	/// <param name="target">Target.</param>
	/// <param name="speed">Speed.</param>
	public static float LerpTowards( float a, float target, float speed)
	{
		// Moves at most speed × deltaTime per call and snaps onto the target when closer, so it
		// never overshoots. Speed 90 at a 0.02 s frame moves 1.8 per frame.
		float maxStep = speed * Time.deltaTime;

		if ( Mathf.Abs(a - target) < maxStep)
			return target;
		return a + Mathf.Sign(target - a) * maxStep;
	}
}
