using UnityEngine;

/// <summary>
/// Touch position enum for determining the input on certain places.
/// </summary>
public enum TouchPosition
{
    /// <summary>
    /// Values run explicitly from 0 to 8, so ints cast to this type must stay in that range.
    /// </summary>
    Top = 0,
    Middle = 1,
    Bottom = 2,
    TopLeft = 3,
    TopRight = 4,
    MiddleRight2 = 5,
    MiddleRight = 6,
    BottomLeft = 7,
    BottomRight = 8
}
