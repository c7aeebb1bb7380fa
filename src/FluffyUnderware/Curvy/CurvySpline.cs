/*
 * Declares the enumerations and metadata interfaces used by the spline code, plus one obsolete
 * enum outside the namespace. Several enums are flag sets, so their values combine with bitwise
 * OR.
 */
using System;
using UnityEngine;
using FluffyUnderware.DevTools;

[Obsolete]
public enum CurvyInitialUpDefinition
{
    ControlPoint,
    MinAxis
}

namespace FluffyUnderware.Curvy {
    #region Types

    public enum ConnectionHeadingEnum
    {
        /// <summary>
        /// Minus, Sharp and Plus carry the signed values -1, 0 and 1, and Auto uses 2, outside that
        /// sign range.
        /// </summary>
        Minus = -1,
        Sharp = 0,
        Plus = 1,
        Auto = 2
    }

    /// <summary>
    /// Describes how a spline should exposed to the editor
    /// </summary>
    [Flags]
    public enum CurvySplineGizmos
    {
        None = 0,
        /// <summary>
        /// Flags start at 1 &lt;&lt; 1 = 2, so no named value sets bit 0.
        /// </summary>
        Curve = 1 << 1,
        Approximation = 1 << 2,
        Tangents = 1 << 3,
        Orientation = 1 << 4,
        Labels = 1 << 5,
        [Obsolete("Use Metadata instead")]
        UserValues = 1 << 6,
        /// <summary>
        /// Metadata shares the UserValues bit (1 &lt;&lt; 6 = 64), so the two names are
        /// interchangeable in any combination.
        /// </summary>
        Metadata = UserValues,
        Bounds = 1 << 7,
        /// <summary>
        /// UInt16.MaxValue is 65535, which sets bits 0 through 15, so All includes every flag
        /// above.
        /// </summary>
        All = UInt16.MaxValue
    }

    public enum CurvyOrientation
    {
        None,
        Dynamic,
        Static,
    }

    public enum CurvyOrientationSwirl
    {
        None,
        Segment,
        AnchorGroup,
        AnchorGroupAbs
    }

    public enum CurvyInterpolation
    {
        Linear,
        CatmullRom,
        TCB,
        Bezier
    }

    /// <summary>
    /// Flags that combine, for example Direction | Length = 3.
    /// </summary>
    [Flags]
    public enum CurvyBezierModeEnum
    {
        None = 0,
        Direction = 1,
        Length = 2,
        Connections = 4,
    }

    public enum CurvyPlane
    {
        XY,
        XZ,
        YZ
    }

    public enum CurvyClamping
    {
        Clamp,
        Loop,
        PingPong
    }

    public enum CurvyUpdateMethod
    {
        Update,
        LateUpdate,
        FixedUpdate
    }

    public enum CurvyPositionMode
    {
        Relative = 0,
        WorldUnits = 1
    }

    public enum CurvyRepeatingOrderEnum
    {
        Random = 0,
        Row = 1
    }

    #endregion

    #region Metadata

    public interface ICurvyInterpolatableMetadata : ICurvyMetadata
    {
        object Value { get; }

        /// <summary>
        /// Returns the result boxed as object, for callers that do not know the value type.
        /// </summary>
        object InterpolateObject(ICurvyMetadata b, float f);
    }

    public interface ICurvyInterpolatableMetadata<U> : ICurvyMetadata, ICurvyInterpolatableMetadata
    {
        U Interpolate(ICurvyMetadata b, float f);
    }

    #endregion
}
