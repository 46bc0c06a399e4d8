/*
 * Tests observation mode, which ObserveBtn toggles: its camera, audio filters and fades, turning
 * the cube by dragging, and the observation tutorial on Level07. Drags are down, move and up
 * commands at screen pixels. Turns are read from CubeTarget, which the visible Cube follows over
 * time, and they snap to right angles on release.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    public class ObservationTests
    {
        static readonly StructTexts texts = new StructTexts(true);

        /// <summary>
        /// Euler angles of the drag's target, which the Cube then eases toward.
        /// </summary>
        static Vector3 Target() { return Play.Obj("CubeTarget").transform.eulerAngles; }

        [Fact]
        public void HoldGreysTheObserveButtonAndATapDoesNot()
        {
            Play.Start("Level03");
            // Held for 0.1 s, the press greys the button; a press released without a wait leaves
            // it usable.
            Play.Run("down 100 100", "wait 0.1");
            Assert.False(Play.Get<Button>("ObserveBtn").interactable);
            Play.Run("up");
            Assert.True(Play.Get<Button>("ObserveBtn").interactable);

            Play.Run("down 100 100");
            Assert.True(Play.Get<Button>("ObserveBtn").interactable);
            Play.Run("up");
            Assert.True(Play.Get<Button>("ObserveBtn").interactable);
        }

        [Fact]
        public void ObserveButtonEntersAndLeavesObservation()
        {
            Play.Start("Level03");
            Play.Run("click ObserveBtn", "wait 1");
            Assert.True(GameMgr.instance.TurnObservation);
            Assert.True(Play.Get<AudioLowPassFilter>("MainCamera").enabled);
            Assert.True(Play.Get<AudioReverbFilter>("MainCamera").enabled);
            // The field of view narrows from about 25 to about 23, while the background, the
            // rollback button and the axis colours fade to nothing.
            Assert.InRange(Play.Get<Camera>("MainCamera").fieldOfView, 23f, 23.1f);
            Assert.True(Play.Get<Image>("Background").color.r <= 0);
            Assert.True(Play.Get<Image>("RollbackBtn").color.a <= 0);
            Assert.Equal(0f, AxisMgr.instance.M_X.color.a);
            Assert.Equal(0f, AxisMgr.instance.arrowMaterialList[1].color.a);

            Play.Run("click ObserveBtn", "wait 1");
            Assert.False(GameMgr.instance.TurnObservation);
            // Leaving observation turns the low-pass filter off and widens the view back to about
            // 25.
            Assert.False(Play.Get<AudioLowPassFilter>("MainCamera").enabled);
            Assert.InRange(Play.Get<Camera>("MainCamera").fieldOfView, 24.9f, 25f);
            Assert.True(Play.Get<Image>("Background").color.r >= 1);
            Assert.True(Play.Get<Image>("RollbackBtn").color.a >= 1);

            // A quick toggle: the fade-out gives way to the fade-in.
            Play.Run("click ObserveBtn", "wait 0.1", "click ObserveBtn", "wait 1");
            Assert.True(Play.Get<Image>("RollbackBtn").color.a >= 1);
        }

        [Fact]
        public void DragTurnsTheCubeAndReleaseSnapsToRightAngles()
        {
            Play.Start("Level03");
            Play.Run("click ObserveBtn", "wait 1", "down 500 900", "move 650 900", "wait 0.1");
            // 150 px at 0.38 degrees a pixel, a leftward turn about world Y.
            Assert.Equal(57f, Target().y, 2);
            Play.Run("up");
            // 57 degrees is past the 45-degree midpoint, so release snaps the target to 90, and
            // the Cube reaches it within 3 s.
            Assert.Equal(new Vector3(0, 90, 0), Target());
            Play.Run("wait 3");
            Assert.Equal(90f, Play.Obj("Cube").transform.eulerAngles.y, 0);

            // 60 px gives 22.8 degrees, and 112.8 is short of the 135-degree midpoint, so the
            // target snaps back to 90.
            Play.Run("down 500 900", "move 560 900", "wait 0.1", "up");
            Assert.Equal(new Vector3(0, 90, 0), Target());
        }

        // Two moving frames of 50 px each: a frame's turn is the previous frame's motion, about the
        // axis that this frame's direction picks.
        [Theory]
        [InlineData(0, 50, 341, 0, 341)]  // near-vertical: X and Z together
        [InlineData(50, 0, 0, 19, 0)]     // near-horizontal: Y
        [InlineData(50, 50, 341, 0, 0)]   // up-right: X
        [InlineData(50, -50, 0, 0, 19)]   // down-right: Z
        [InlineData(-50, 50, 0, 0, 341)]  // up-left: Z
        [InlineData(-50, -50, 19, 0, 0)]  // down-left: X
        public void DragDirectionPicksTheAxis(int dx, int dy, float ex, float ey, float ez)
        {
            // 50 px at 0.38 degrees a pixel makes 19 degrees, and 341 is the same turn the other
            // way (-19) as an Euler angle. The first move frame has no earlier motion, so only one
            // 19-degree turn lands.
            Play.Start("Level03");
            Play.Run("click ObserveBtn", "wait 1", "down 500 900");
            Play.Run("move " + (500 + dx) + " " + (900 + dy), "move " + (500 + 2 * dx) + " " + (900 + 2 * dy));
            Assert.Equal(new Vector3(ex, ey, ez), Target());
        }

        [Fact]
        public void ObservationTutorialOnLevel07()
        {
            // On entry, the tutorial hides its text and locks the button, then shows the end text
            // once the move settles. On exit it clears the panel and leaves a TUT2CTRL object
            // behind.
            Play.Start("Level07", "english");
            Assert.Equal(texts.tutObserv_initText_ENG, Play.Get<Text>("Tut2Text").text);

            Play.Run("click ObserveBtn");
            Assert.False(Play.Obj("Tut2TextObj").activeSelf);
            Assert.False(Play.Get<Button>("ObserveBtn").interactable);
            Assert.True(GameMgr.instance.TurnObservation);
            Play.Run("wait 1");
            Assert.True(Play.Obj("Tut2TextObj").activeSelf);
            Assert.Equal(texts.tutObserv_endText_ENG, Play.Get<Text>("Tut2Text").text);
            Assert.True(Play.Get<Button>("ObserveBtn").interactable);

            Play.Run("click ObserveBtn");
            Assert.False(GameMgr.instance.TurnObservation);
            Assert.True(GameMgr.instance.EnableLevel07);
            Assert.Equal("", Play.Get<Text>("Tut2Text").text);
            Assert.False(Play.Obj("Tut2Panel").activeSelf);
            Assert.NotNull(GameObject.FindGameObjectWithTag("TUT2CTRL"));

            // From now on the button toggles observation without the tutorial.
            Play.Run("wait 1", "click ObserveBtn");
            Assert.True(GameMgr.instance.TurnObservation);
            // Entering again must not create a second TUT2CTRL object.
            Assert.Single(Object.FindObjectsOfType<GameObject>(false), go => go.tag == "TUT2CTRL");
        }

        [Fact]
        public void ObservationTutorialIsSkippedWhenItsFollowUpExists()
        {
            Play.Start("Level06");
            // Tagged TUT2CTRL and kept across the load by DontDestroyOnLoad, this object makes
            // Level07 start as if its tutorial were finished.
            GameObject followUp = new GameObject("Tut2Done") { tag = "TUT2CTRL" };
            Object.DontDestroyOnLoad(followUp);
            UnityEngine.SceneManagement.SceneManager.LoadScene("Level07");
            Play.Run("wait 1");
            Assert.False(Play.Obj("Tut2Panel").activeSelf);

            Play.Run("click ObserveBtn");
            Assert.True(GameMgr.instance.TurnObservation);
            Assert.True(Play.Obj("Tut2TextObj").activeSelf);
            // With the follow-up present, observation opens without the panel and the tutorial
            // stays at t1.
            Assert.Equal(TutorialCtrl2.State.t1, TutorialCtrl2.instance.state);

            // Once the follow-up is gone, the next entry runs the hint.
            Play.Run("click ObserveBtn");
            Object.Destroy(followUp);
            Play.Run("wait 0.1", "click ObserveBtn", "wait 1");
            Assert.Equal(TutorialCtrl2.State.t2, TutorialCtrl2.instance.state);
        }
    }
}
