using UnityEngine;

/// <summary>
/// This enumerates the target value that is to be modified.
/// </summary>
public enum TargetEnum {
	/// <summary>
	/// Explicit values keep the numbering stable if entries are reordered or stored as integers.
	/// </summary>
	Height = 0,
	Distance = 1,
	PanX = 2,
	PanY = 3,
	Pivot = 4,
}

public enum MouseCodeEnum {
	None = 0,
	ScrollWheel = 1,
	X = 2,
	Y = 3,
}
