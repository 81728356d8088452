// Stand-in for the touch-gesture library: the static events that Listener takes. The runner's
// `drag` raises the drag events through Drag, the host's part.
using System;
using UnityEngine;

public class Tap { }

public class PinchInfo { }

public class DragInfo
{
	public Vector2 pos, delta;
	public int fingerCount;
}

public static class Gesture
{
	public static event Action<Tap> onMultiTapE;
	public static event Action<PinchInfo> onPinchE;
	public static event Action<DragInfo> onDraggingStartE;
	public static event Action<DragInfo> onDraggingE;

	/// <summary>The host's part: a drag starts, then goes on.</summary>
	internal static void Drag(DragInfo info)
	{
		if (onDraggingStartE != null) onDraggingStartE(info);
		if (onDraggingE != null) onDraggingE(info);
	}
}
