/*
 * Provides one shared constant: 1 minus 1/√2, roughly 0.2929.
 */
using System;
using Rhino;
using Rhino.Geometry;

internal static class MathConstants
{
    internal static double OneMinusInverseSqrt2 = 1.0 - 1.0 / Math.Sqrt(2.0);
}
