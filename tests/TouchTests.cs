/*
 * Starts the Level scene in each test and drives the pad and swipe areas with down, drag and up
 * commands, reading axes from CrossPlatformInputManager.
 */
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;
using Xunit;

/// <summary>
/// The virtual pad and the swipe areas of the example's Level scene.
/// </summary>
public class TouchTests : GameTest {

	public TouchTests () {
		Program.Start("Level");
	}

	static float Axis (string name) {
		return CrossPlatformInputManager.VirtualAxisReference(name).GetValue;
	}

	[Fact]
	public void PadDragSetsTheClampedAxesAndMovesTheKnobUntilReleased () {
		Transform knob = Find("Knob").transform;
		// A 30 px drag reads 0.758; at 150 px the knob stops at 210, 60 px out, and the axis reads
		// 1.515. Release zeroes it and recentres the knob.
		Run("down Pad 150 150", "drag Pad 180 150");
		Assert.Equal(0.758, Axis("Horizontal"), 3);
		Assert.Equal(180, knob.position.x);
		Run("drag Pad 300 150");
		Assert.Equal(210, knob.position.x);
		Assert.Equal(1.515, Axis("Horizontal"), 3);
		Run("drag Pad 150 155");
		Assert.Equal(0, Axis("Vertical"));
		Run("up Pad 150 155");
		Assert.Equal(0, Axis("Horizontal"));
		Assert.Equal(150, knob.position.x);

		Run("button Cancel", "drag Pad 180 150");
		Assert.Equal(0, Axis("Horizontal"));
	}

	[Fact]
	public void SwipeAreasDriveTheirAxesOnlyForADragBegunOnTheirHalf () {
		// Only a drag begun on the right half moves Mouse X.
		Run("down SwipeLook 1500 500", "drag SwipeLook 1600 500");
		Assert.Equal(0.379, Axis("Mouse X"), 3);
		Run("up SwipeLook 1600 500", "down SwipeLook 400 500", "drag SwipeLook 500 500");
		Assert.Equal(0, Axis("Mouse X"));

		Run("switch Pad off", "switch SwipeMove on", "down SwipeMove 400 500", "drag SwipeMove 500 500");
		Assert.Equal(0.758, Axis("Horizontal"), 3);
		Run("up SwipeMove 500 500");
		Assert.Equal(0, Axis("Horizontal"));
	}
}
