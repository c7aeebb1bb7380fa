using UnityEngine;

/// <summary>
/// Stored as indices, so reordering members changes choices already saved.
/// </summary>
public enum GradientDir {Vertical, Horizontal, DiagonalLeftToRight, DiagonalRightToLeft}
public enum GradientMode {Global, Local}
