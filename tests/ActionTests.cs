/*
 * Runs the PlayMaker actions that touch the game's own objects through the example's Host, the
 * same way its command line does. Some tests set fields directly after Host.Create and call
 * Host.Run. Others pass field=value text to Host.Start. They then check the action's fields, the
 * owner's components and whether it finished. PlayerPrefs is static, so a value set in one test
 * stays for the rest of the process.
 */
using System.Linq;
using HutongGames.PlayMaker;
using HutongGames.PlayMaker.Actions;
using UnityEngine;
using VacuumShaders.CurvedWorld;
using Xunit;

/// <summary>
/// Jobs 1 to 5: the actions that work on the game's own objects, run as PlayMaker runs them.
/// </summary>
public class ActionTests {
	/// <summary>
	/// xUnit builds a new ActionTests for each test, so every test gets a fresh owner with empty
	/// components and no sent events.
	/// </summary>
	private readonly Host host = new Host();

	/// <summary>
	/// Whole seconds split into minutes and seconds: 125.7 becomes 125 s, which is 2 min 5 s, or
	/// "02:05". 6000 s is 100 minutes, so the minutes field may grow past two digits.
	/// </summary>
	[Theory]
	[InlineData(125.7f, "02:05")]
	[InlineData(754f, "12:34")]
	[InlineData(6000f, "100:00")]
	public void FloatToTimeStringWritesWholeSecondsAsMinutesAndSeconds(float seconds, string expected) {
		FloatToTimeString action = host.Create<FloatToTimeString>();
		action.floatVariable.Value = seconds;
		Host.Run(action, 1);
		Assert.Equal(expected, action.timeString.Value);
		Assert.True(action.Finished);
	}

	[Fact]
	public void FloatToTimeStringPerSecondRebuildsOnlyWhenTheSecondChanges() {
		FloatToTimeString action = host.Create<FloatToTimeString>();
		action.everyFrame = true;
		action.perSecond = true;
		// 0.4 s is still in second 0, and with everyFrame set the action stays running after one
		// frame.
		action.floatVariable.Value = 0.4f;
		Host.Run(action, 1);
		Assert.Equal("00:00", action.timeString.Value);
		Assert.False(action.Finished);

		// Overwriting the string shows whether the next update rebuilds it. 0.9 is still second 0,
		// so "kept" must survive, while 1.1 moves into second 1.
		action.timeString.Value = "kept";
		action.floatVariable.Value = 0.9f;
		action.OnUpdate();
		Assert.Equal("kept", action.timeString.Value);

		action.floatVariable.Value = 1.1f;
		action.OnUpdate();
		Assert.Equal("00:01", action.timeString.Value);
	}

	/// <summary>
	/// In the first row the inactive weights are 50 and 200, so 50 is stored. The second row
	/// expects the default, 80.
	/// </summary>
	[Theory]
	[InlineData(new[] { 100, 50, 200 }, new[] { true, false, false }, 999, 50)]
	[InlineData(new[] { 100, 50 }, new[] { false, true }, 80, 80)]
	public void MinActiveAvatarStoresTheLowestInactivePriceElseTheDefault(int[] weights, bool[] actives, int defaultInt, int expected) {
		MinActiveAvatar action = host.Create<MinActiveAvatar>();
		action.weights = weights.Select(w => (FsmInt)w).ToArray();
		action.avatarActives = actives.Select(a => (FsmBool)a).ToArray();
		action.defaultInt.Value = defaultInt;
		Host.Run(action, 1);
		Assert.Equal(expected, action.intStore.Value);
		Assert.True(action.Finished);
	}

	[Theory]
	[InlineData(null)]
	[InlineData("chosen")]
	public void ChangeMaterialPutsACopyOfTheStoredAvatarsMaterialOnTheRenderer(string sendEvent) {
		Material green = new Material { name = "Green" };
		// The stored value 2 is expected to select the second material, Green.
		PlayerPrefs.SetInt("PlayerPrefActiveAvatar", 2);
		ChangeMaterial action = host.Create<ChangeMaterial>();
		action.avatarMaterials = new[] { new FsmMaterial { Value = new Material { name = "Red" } }, new FsmMaterial { Value = green } };
		action.sendEvent = sendEvent == null ? null : new FsmEvent(sendEvent);
		Host.Run(action, 1);

		Material material = host.Owner.GetComponent<SkinnedMeshRenderer>().material;
		// Object.Instantiate names its copy with "(Clone)", and NotSame checks that the renderer
		// got a copy, not the shared material.
		Assert.Equal("Green(Clone)", material.name);
		Assert.NotSame(green, material);
		// Without sendEvent the action finishes; with it the event fires and the state moves on.
		Assert.Equal(sendEvent == null, action.Finished);
		Assert.Equal(sendEvent == null ? new string[0] : new[] { sendEvent }, action.Fsm.SentEvents.Select(e => e.Name));
	}

	[Fact]
	public void PlaySpineAnimationQueuesBehindWhatTrackZeroHolds() {
		SkeletonAnimation skeleton = host.Owner.GetComponent<SkeletonAnimation>();
		// A looping "idle" already sits on track 0 so the new animation has to queue behind it.
		skeleton.state.AddAnimation(0, "idle", true, 0);
		host.Start("PlaySpineAnimation", "stateName=run", "isLoop=true");
		Assert.Equal(new Spine.TrackEntry[] { new("idle", true, 0), new("run", true, 1) }, skeleton.state.Tracks[0]);

		// With no arguments, Create leaves stateName as an empty FsmString. The action should
		// finish without queuing, so the track still holds two entries.
		Assert.True(host.Start("PlaySpineAnimation").Finished);
		Assert.Equal(2, skeleton.state.Tracks[0].Count);
	}

	[Fact]
	public void SetBlendSizeVectorWritesTheBendOnceAndFinishes() {
		// Start parses "-2" with the invariant culture into an FsmFloat and runs one frame by
		// default.
		SetBlendSizeVector action = (SetBlendSizeVector)host.Start("SetBlendSizeVector", "curVectX=1.5", "curVectY=-2");
		CurvedWorld_Controller controller = host.Owner.GetComponent<CurvedWorld_Controller>();
		Assert.Equal((1.5f, -2f), (controller._V_CW_Bend_X, controller._V_CW_Bend_Y));
		Assert.True(action.Finished);
	}

	[Fact]
	public void SetBlendSizeVectorEveryFramePicksUpChangedValues() {
		// Start already ran OnEnter and one OnUpdate. The extra OnUpdate after the change must
		// push the new values, and everyFrame keeps the action from finishing.
		SetBlendSizeVector action = (SetBlendSizeVector)host.Start("SetBlendSizeVector", "curVectX=1", "everyFrame=true");
		action.curVectX.Value = 3;
		action.curVectY.Value = 4;
		action.OnUpdate();
		CurvedWorld_Controller controller = host.Owner.GetComponent<CurvedWorld_Controller>();
		Assert.Equal((3f, 4f), (controller._V_CW_Bend_X, controller._V_CW_Bend_Y));
		Assert.False(action.Finished);
	}
}
