/*
 * Checks level behaviour through placed objects and scripted events: blocks easing onto platforms
 * and onto each other, rest heights per board, lightning with its sound and background dimming,
 * and the ball outline. Objects are moved with place, time advances with wait, and positions,
 * intensities, alphas and audio lines are read back.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    public class LevelTests
    {
        static Vector3 At(string name) { return Play.Obj(name).transform.position; }

        [Fact]
        public void BlockSettlesOntoAPlatformAndOntoAnotherBlock()
        {
            Play.Start("Level03");
            Play.Run("place Block1 4 0.28 0", "wait 0.05");
            PushCheck block = Play.Get<PushCheck>("Block1");
            Assert.True(block.Trigger);
            Assert.False(block.Move);
            // Eases in rather than jumping.
            Assert.InRange(At("Block1").y, 0.255f, 0.275f);
            Play.Run("wait 2");
            Assert.Equal(0.25f, At("Block1").y, 3);

            // Placed slightly off at (4.02, 0.53), Block2 ends squarely on Block1, with x snapped
            // to 4 and y 0.25 above it.
            Play.Run("place Block2 4.02 0.53 0", "wait 2");
            Assert.Equal(new Vector3(4, 0.5f, 0), At("Block2"));
        }

        // One cell above the platform's centre for each board size.
        [Theory]
        [InlineData("Level08", 0.2f)]
        [InlineData("Level13", 0.1666f)]
        [InlineData("Level18", 0.143f)]
        [InlineData("Level23", 0.125f)]
        public void BlockRestsOneCellUpForTheBoardSize(string level, float height)
        {
            Play.Start(level);
            // Each block starts 10% above its rest height. The heights are 1/5, 1/6, 1/7 and 1/8,
            // and comparing to three places lets 0.1666 and 0.143 match 0.16667 and 0.14286.
            Play.Run("place Block1 4 " + (height * 1.1f).ToString(System.Globalization.CultureInfo.InvariantCulture) + " 0", "wait 2");
            Assert.Equal(height, At("Block1").y, 3);
        }

        [Fact]
        public void GameOverSurfaceLandsTheBlockAtOnceAndUnstuckBlocksStayPut()
        {
            Play.Start("Level03");
            Play.Run("place Block2 8 0.08 0.1");
            // With no wait at all, Block2 already sits at y 0.125 with x and z unchanged.
            Assert.Equal(new Vector3(8, 0.125f, 0.1f), At("Block2"));

            // This is set before placing, so Block1 is expected to hang where it is put and not
            // trigger.
            Play.Get<PushCheck>("Block1").stickToBall = false;
            Play.Run("place Block1 4 0.28 0", "wait 1");
            Assert.Equal(new Vector3(4, 0.28f, 0), At("Block1"));
            Assert.False(Play.Get<PushCheck>("Block1").Trigger);
        }

        [Fact]
        public void LightningFlashesSoundsAndFades()
        {
            Play.Start("Level03");
            // Peak intensities for event ids 0, 1 and 2; 8/60 is two frames of 1/60 s at 4 a
            // second.
            float[] flashes = { 6.5f, 5f, 3f };
            for (int id = 0; id < 3; id++)
            {
                Play.Said();
                Play.Run("event Thunder1 LerpIntensity " + id);
                // Two frames of fading at 4 a second since the flash.
                Assert.Equal(flashes[id] - 8f / 60, Play.Get<Light>("Thunder1").intensity, 3);
                Assert.Contains("[audio] SoundEffectMgr: thunder" + (id + 1) + " 0.6", Play.Said());
                Assert.True(Play.Get<Image>("Background").color.a < 0.1f);
                Play.Run("wait 2");
                Assert.Equal(0f, Play.Get<Light>("Thunder1").intensity);
                Assert.Equal(1f, Play.Get<Image>("Background").color.a);
            }

            Play.Run("event Thunder2 LerpIntensity");
            Assert.Equal(5f - 8f / 60, Play.Get<Light>("Thunder2").intensity, 3);
            // Thunder2 turns the background a solid mid grey.
            Assert.Equal(new Color(0.5f, 0.5f, 0.5f, 1).ToString(), Play.Get<Image>("Background").color.ToString());
            Play.Run("event Thunder3 LerpIntensity");
            Assert.Equal(3f - 8f / 60, Play.Get<Light>("Thunder3").intensity, 3);
            // Thunder3 is heard through SoundMgr, not SoundEffectMgr.
            Assert.Contains("[audio] SoundMgr: thunder_far 0.6", Play.Said());
            Play.Run("wait 2");
            Assert.Equal(0f, Play.Get<Light>("Thunder2").intensity);
            Assert.Equal(0f, Play.Get<Light>("Thunder3").intensity);
        }

        [Fact]
        public void LightningIsSilentWithSoundOffAndFlashesOnlyAFullyOpaqueBackground()
        {
            Play.Start("Level03");
            Play.Run("sound off", "event Thunder1 LerpIntensity 1");
            Assert.DoesNotContain("[audio]", Play.Said());
            Play.Run("wait 0.3");
            float alpha = Play.Get<Image>("Background").color.a;
            // A value between 0.3 and 0.9 means the dimmed background is partway back to opaque.
            Assert.InRange(alpha, 0.3f, 0.9f);
            // The flash under way is not restarted.
            Play.Run("event Thunder1 LerpIntensity 2");
            Assert.True(Play.Get<Image>("Background").color.a > alpha);
        }

        [Fact]
        public void BallOutlineShowsWhileSomethingHidesTheBall()
        {
            Play.Start("Level03");
            // The obstacle at (-3, 2.8, -3) is expected to hide the ball and raise the outline
            // alpha near 0.5; moved 50 units down, it lets the outline fade to almost 0.
            Play.Run("place Obstacle -3 2.8 -3", "wait 1");
            Assert.InRange(AxisMgr.instance.aliceOutline.GetColor("_OutlineColor").a, 0.45f, 0.5f);
            Play.Run("place Obstacle 0 -50 0", "wait 1");
            Assert.InRange(AxisMgr.instance.aliceOutline.GetColor("_OutlineColor").a, 0f, 0.05f);

            // A second Start reloads from scratch; on Main, the camera's TransparentRay is off.
            Play.Start("Main");
            Assert.False(Play.Get<TransparentRay>("MainCamera").enabled);
        }
    }
}
