/*
 * Steps the intro in 0.05 s frames: the tiger attacks by 5.2 s, the panther sounds by 6.7 s, and
 * GamePlay is asked only at 8.8 s, once Hiss2 ends.
 */
using UnityEngine;
using Xunit;

public class IntroTests : Fresh {

	[Fact]
	public void GamePlayLoadsOnlyOnceTigersClipsHaveEnded () {
		ViewScene view = Scenes.Intro ();
		Animation tiger = view.Tiger.GetComponent<Animation> ();
		Run (5.2f);
		Assert.True (tiger.IsPlaying ("Jump_Attack2"));
		Run (1.5f);
		Assert.Contains ("Main Camera sounds panther", Host.log);
		Run (1.7f);
		Assert.True (tiger.IsPlaying ("Hiss2"));
		Assert.Empty (Host.scenesAsked);
		Run (0.4f);
		Assert.False (tiger.isPlaying);
		Assert.Equal ("GamePlay", Host.scenesAsked [0]);
	}
}
