/*
 * Plays a scene through scripted waits and taps, then checks positions, a collider, a static
 * counter and a particle effect after moving from the make-up view to the dress-up view.
 */
using UnityEngine;
using Xunit;
using static Play;

public class RuleTests
{
	[Fact]
	public void ClothingCategoryDuringMakeUpZoom_IsIgnored_AndHairEffectOfThirdCharacterIgnoresMakeUpPart()
	{
		using Play p = new Play("ScenaPlay", 2);
		p.Do("wait 1.3", "tap btnMakeUp", "tap ContentPanel/Button4", "wait 1");
		Transform scena = Get<Transform>("Scena3");
		// Positions are compared as their ToString output, so they match only at the precision
		// Unity prints.
		Assert.Equal(ButtonManager.makeUpPos.ToString(), scena.localPosition.ToString());
		Assert.True(Get<BoxCollider>("btnDressUp").enabled);

		p.Do("tap btnDressUp", "wait 1");
		Assert.Equal(ButtonManager.dressUpPos.ToString(), scena.localPosition.ToString());
		Assert.Equal(0, ButtonManager.komadOdece);
		p.Do("tap dugmeElem7");
		Transform effect = Get<Transform>("Efekti");
		Assert.Equal(At(-0.5f, 1.93f), effect.localPosition.ToString());
		Assert.True(effect.GetComponent<ParticleSystem>().isPlaying);
	}
}
