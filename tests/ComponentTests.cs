/*
 * Exercises single game components: each test builds bare game objects in a fresh Session or loads
 * a level, moves simulated time on with wait commands, and asserts on transforms, materials,
 * labels or whether objects still exist. Timings are checked just before and just after the
 * expected moment.
 */
using UnityEngine;
using Xunit;

/// <summary>The components that a level or a map starts, by their own message or call.</summary>
public class ComponentTests
{
	static T Make<T>(string name) where T : Component
	{
		return new GameObject(name).AddComponent<T>();
	}

	[Fact]
	public void EffectsParticlesAndQuickScoresRemoveThemselvesWhenDone()
	{
		using (Session s = new Session())
		{
			AudioSource source = Make<AudioSource>("Effect");
			source.gameObject.AddComponent<AudioEffect>().clip = new AudioClip("Pop", 0.5f);
			ParticleSystem particles = Make<ParticleSystem>("Particles");
			particles.duration = 0.5f;
			particles.gameObject.AddComponent<DestroyParticles>();
			QuickScore score = Make<QuickScore>("Score");
			// After 0.3 s the 0.5 s clip still plays. After 0.8 s in all, the sound's and the 0.5
			// s particles' objects are expected to compare equal to null while the score stays. By
			// 2.0 s the score is gone too.
			s.Do("wait 0.3");
			Assert.True(source.isPlaying && source.clip.name == "Pop");
			s.Do("wait 0.5");
			Assert.True(source == null && particles == null && score != null);
			s.Do("wait 1.2");
			Assert.True(score == null);
		}
	}

	[Fact]
	public void StarsRotateInputsSelectAndChapterButtonsSwitchFontByMessage()
	{
		using (Session s = new Session())
		{
			RotatingStar star = Make<RotatingStar>("Star");
			star.speed = 90;
			RotatingStar back = Make<RotatingStar>("Back");
			back.direction = false;
			s.Do("wait 1");
			// Star turns at its set 90 degrees a second. Back keeps its default speed, which the
			// test expects to be 100 degrees a second, turned the other way because direction is
			// false.
			Assert.Equal(90, star.transform.localEulerAngles.z, 1);
			Assert.Equal(-100, back.transform.localEulerAngles.z, 1);

			UIInput input = Make<UIInput>("Input");
			input.gameObject.AddComponent<InputSelected>().ActivateInput();
			Assert.True(input.selected);

			ChapterButton chapter = Make<ChapterButton>("Chapter1");
			chapter.label = chapter.gameObject.AddComponent<UILabel>();
			chapter.enabledFont = new UIFont("On");
			chapter.disabledFont = new UIFont("Off");
			// SwitchFont is reached by message, not by a direct call: false picks the disabled
			// font and true the enabled one.
			chapter.gameObject.SendMessage("SwitchFont", false);
			Assert.Equal("Off", chapter.label.font.name);
			chapter.gameObject.SendMessage("SwitchFont", true);
			Assert.Equal("On", chapter.label.font.name);
			Assert.Equal(UISprite.Type.Tiled, Make<UITiledSprite>("Tiles").type);
		}
	}

	[Fact]
	public void ViewportFitsTheCameraBetweenItsAnchors()
	{
		using (Session s = new Session())
		{
			s.Do("wait 1");
			Camera source = Make<Camera>("UICamera");
			source.orthographicSize = 300;
			Transform topLeft = new GameObject("TopLeft").transform, bottomRight = new GameObject("BottomRight").transform;
			topLeft.position = new Vector3(-300, 200, 0);
			bottomRight.position = new Vector3(100, -100, 0);
			UIViewport viewport = Make<Camera>("Viewport").gameObject.AddComponent<UIViewport>();
			viewport.sourceCamera = source;
			viewport.topLeft = topLeft;
			viewport.bottomRight = bottomRight;
			s.Do("wait 0.1");
			Camera camera = viewport.camera;
			// The first four values are the viewport camera's rect as fractions of the screen and
			// the fifth its orthographic size, compared to four decimals once a short wait lets
			// the viewport update.
			float[] expected = { 0.125f, 1 / 3f, 0.5f, 0.5f, 0.5f };
			float[] actual = { camera.rect.x, camera.rect.y, camera.rect.width, camera.rect.height, camera.orthographicSize };
			for (int i = 0; i < expected.Length; i++)
				Assert.Equal(expected[i], actual[i], 4);
		}
	}

	[Fact]
	public void BlickStartedAtColumnZeroPassesItsShineRightAndToTheRowBelow()
	{
		using (Session s = new Session())
		{
			s.ToMenu("Ann");
			MainGameController.Instance.LoadGame();
			s.Do("wait 1");
			// From Blick_0_1 the shine reaches Blick_1_1 to the right and Blick_0_0 below between
			// 0.4 s and 0.6 s, but never the diagonal Blick_1_0. By 2.1 s the first has ended at
			// offset 1 and Blick_1_1 has passed the shine on to Blick_2_1.
			Blick first = GameObject.Find("Blick_0_1").GetComponent<Blick>();
			Assert.Equal(0f, first.renderer.material.color.a);
			first.isActive = true;
			Assert.Equal(0.5f, first.renderer.material.color.a);
			Assert.Equal("jewel", first.renderer.material.GetTexture("_AlphaTex").name);
			s.Do("wait 0.4");
			Assert.False(GameObject.Find("Blick_1_1").GetComponent<Blick>().isActive);
			s.Do("wait 0.2");
			foreach (string tile in new[] { "Blick_1_1", "Blick_0_0" })
				Assert.True(GameObject.Find(tile).GetComponent<Blick>().isActive);
			Assert.False(GameObject.Find("Blick_1_0").GetComponent<Blick>().isActive);
			s.Do("wait 1.5");
			Assert.False(first.isActive);
			Assert.Equal(1f, first.offset);
			Assert.True(GameObject.Find("Blick_2_1").GetComponent<Blick>().isActive);
		}
	}

	[Fact]
	public void HoverBlickSweepsOnceOverItsJewel()
	{
		using (Session s = new Session())
		{
			s.ToMenu("Ann");
			MainGameController.Instance.LoadGame();
			s.Do("wait 1");
			HoverBlick shine = GameObject.Find("Jewel_2_0").transform.GetComponentInChildren<HoverBlick>();
			shine.isActive = true;
			Assert.Equal("jewel", shine.renderer.material.GetTexture("_AlphaTex").name);
			s.Do("wait 1");
			// Halfway through, after 1 s, the main texture is offset by 0.5. By 2.1 s the single
			// sweep has ended at offset 1 and the shine is off.
			Assert.Equal(0.5f, shine.renderer.material.GetTextureOffset("_MainTex").x, 2);
			s.Do("wait 1.1");
			Assert.False(shine.isActive);
			Assert.Equal(1f, shine.offset);
		}
	}
}
