using UnityEngine;
using Xunit;

public class MenuTests
{
	[Fact]
	public void PlaneCyclesGearAndDoorsEveryFiveSeconds ()
	{
		Play.Load (0);
		var plane = Play.Get<C17Controller> ("C17");
		var doors = plane.RampDoors ["RampDoorsOpen"];
		Assert.True (plane.LocalAnimator.GetBool ("GearUp"));
		Assert.Equal (-1, doors.speed);
		Engine.Run (5.1f);
		Assert.True (plane.LocalAnimator.GetBool ("GearDown"));
		Assert.Equal (1, doors.speed);
		Assert.True (plane.RampDoors.IsPlaying ("RampDoorsOpen"));
		Engine.Run (5);
		Assert.True (plane.LocalAnimator.GetBool ("GearUp"));
	}
}
