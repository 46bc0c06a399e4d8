/*
 * Walks step by step through the intro panel on Level04, tutorial 1 on Level01 (story, three face
 * drags, overview) and tutorial 2 on Level02 (three diagonal drags on the top face). Wait, tap and
 * drag commands drive each step. Checks cover controller state, the hint in TutText, panel and
 * arrow visibility, animator triggers, and whether GameMgr gives the player control.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    public class TutorialTests
    {
        static readonly StructTexts texts = new StructTexts(true);
        /// <summary>
        /// Screen points, x then y in pixels, on the cube's left, right and top faces.
        /// </summary>
        const string Left = "382 881", Right = "698 881", Up = "540 1152";

        static void Drag(string face, int dx, int dy)
        {
            string[] at = face.Split(' ');
            // There is a single move between down and up, with no wait, so the whole drag happens
            // in one step.
            Play.Run("down " + face, "move " + (int.Parse(at[0]) + dx) + " " + (int.Parse(at[1]) + dy), "up");
        }

        static string Hint() { return Play.Get<Text>("TutText").text; }

        [Fact]
        public void IntroPanelBlocksPlayUntilClosed()
        {
            Play.Start("Level04", "korean");
            // Control stays off and the panel stays hidden until the 0.5 s wait; then panel, image
            // and hint appear together.
            Assert.False(GameMgr.instance.controllable);
            Assert.False(Play.Get<Image>("TutPanel").enabled);
            Assert.False(Play.Obj("TutImgExitBtn").activeSelf);
            Play.Run("wait 0.5");
            Assert.True(Play.Get<Image>("TutPanel").enabled);
            Assert.True(Play.Get<Image>("TutImage").enabled);
            Assert.True(Play.Get<Text>("TutText").enabled);
            Assert.Equal(texts.intro_navi_KR, Hint());

            Play.Said();
            Play.Run("click TutImgExitBtn");
            Assert.Contains("[audio] SoundEffectMgr: ui_click", Play.Said());
            Assert.False(Play.Obj("TutPanel").activeSelf);
            Assert.True(GameMgr.instance.controllable);
            Assert.True(Play.Obj("TutorialPanel").activeSelf);
            // Closing the intro leaves TutorialPanel up, and any tap closes it.
            Play.Run("tap 100 100");
            Assert.False(Play.Obj("TutorialPanel").activeSelf);
        }

        [Fact]
        public void Tutorial1RunsFromStoryToEnd()
        {
            Play.Start("Level01");
            // The first story hint is up after 1 s and the state reads story1 after 2 s; taps then
            // move on to the second story and, 0.7 s later, to step t1.
            Play.Run("wait 1");
            Assert.Equal(texts.tut1_story1tText_ENG, Hint());
            Play.Run("wait 1");
            Assert.Equal(TutorialCtrl.State.story1, TutorialCtrl.instance.state);
            Play.Run("tap 100 100");
            Assert.Equal(texts.tut1_story2tText_ENG, Hint());
            Play.Run("wait 0.7", "tap 100 100");
            Assert.Equal(TutorialCtrl.State.t1, TutorialCtrl.instance.state);
            Assert.Equal(texts.tut1_t1Text_ENG, Hint());

            // Pressing the left face enters p1: the panel turns fully transparent, the arrow shows
            // and the finger animator gets t1.
            Play.Run("down " + Left);
            Assert.Equal(TutorialCtrl.State.p1, TutorialCtrl.instance.state);
            Assert.Equal(0f, Play.Get<Image>("TutPanel").color.a);
            Assert.True(Play.Get<Image>("TutArrow1").enabled);
            Assert.Equal("t1", Play.Get<Animator>("Finger").lastTrigger);
            Play.Run("move 582 881", "up");
            Assert.Equal(TutorialCtrl.State.t2, TutorialCtrl.instance.state);
            Assert.Equal(texts.tut1_t2Text_ENG, Hint());

            // Steps 2 and 3: the right face dragged 200 px in -x, then the left face 200 px in -y.
            Drag(Right, -200, 0);
            Assert.Equal(texts.tut1_t3Text_ENG, Hint());
            Drag(Left, 0, -200);
            Assert.Equal(TutorialCtrl.State.wait, TutorialCtrl.instance.state);
            Assert.False(Play.Obj("TutText").activeSelf);
            Assert.Equal("success", Play.Get<Animator>("Character").lastTrigger);
            // A tap while the overview is set up is ignored.
            Play.Run("tap 100 100");
            Assert.Equal(TutorialCtrl.State.wait, TutorialCtrl.instance.state);

            // The overview appears 1.6 s after the last step, with both outlines on and size
            // checks off; the state reads overall only 0.5 s later.
            Play.Run("wait 1.6");
            Assert.True(Play.Obj("Overall").activeSelf);
            Assert.Equal(texts.tut1_tutOverall_ENG, Hint());
            Assert.True(Play.Get<MeshRenderer>("COleft").enabled);
            Assert.True(Play.Get<MeshRenderer>("COright").enabled);
            Assert.False(GameMgr.instance.validSizeFlag);
            Play.Run("wait 0.5");
            Assert.Equal(TutorialCtrl.State.overall, TutorialCtrl.instance.state);

            Play.Run("tap 100 100");
            Assert.False(Play.Obj("Tutorial").activeSelf);
            Assert.False(Play.Get<MeshRenderer>("COleft").enabled);
            Assert.True(GameMgr.instance.controllable);
            Assert.True(GameMgr.instance.validSizeFlag);
        }

        [Fact]
        public void WrongDragOrTouchOffTheFaceStaysOnTheStep()
        {
            Play.Start("Level01");
            Play.Run("wait 2", "tap 100 100", "wait 0.7", "tap 100 100");
            // The right face is not step 1's.
            Play.Run("down " + Right);
            Assert.Equal(TutorialCtrl.State.t1, TutorialCtrl.instance.state);
            Play.Run("up", "down " + Left);
            Assert.Equal(TutorialCtrl.State.p1, TutorialCtrl.instance.state);
            // A 181 px drag in y instead of x: release returns to t1 and the panel to 0.3 alpha.
            Play.Run("move 382 700", "up");
            Assert.Equal(TutorialCtrl.State.t1, TutorialCtrl.instance.state);
            Assert.Equal(0.3f, Play.Get<Image>("TutPanel").color.a, 3);
            // A tap on the face is a drag of no length.
            Play.Run("tap " + Left);
            Assert.Equal(TutorialCtrl.State.t1, TutorialCtrl.instance.state);
        }

        [Fact]
        public void Tutorial2TurnsTheUpFaceDiagonally()
        {
            Play.Start("Level02");
            Assert.False(GameMgr.instance.controllable);
            Play.Run("wait 1", "tap 100 100");
            // After 1 s a tap ends the story and the controller waits; another tap 0.5 s later
            // begins t1.
            Assert.Equal(TutorialCtrl1_2.State.wait, TutorialCtrl1_2.instance.state);
            Play.Run("wait 0.5", "tap 100 100");
            Assert.Equal(TutorialCtrl1_2.State.t1, TutorialCtrl1_2.instance.state);
            Assert.Equal(texts.tut2_t1Text_ENG, Hint());

            // Each 150 px diagonal drag on the top face advances one hint, and the third ends the
            // steps.
            Drag(Up, 150, 150);
            Assert.Equal(texts.tut2_t2Text_ENG, Hint());
            Drag(Up, -150, -150);
            Assert.Equal(texts.tut2_t3Text_ENG, Hint());
            Drag(Up, 150, -150);
            Assert.Equal(TutorialCtrl1_2.State.wait, TutorialCtrl1_2.instance.state);

            // A tap 1 s after the steps is ignored; about a second later the overview arrives with
            // the top outline on.
            Play.Run("wait 1", "tap 100 100");
            Assert.Equal(TutorialCtrl1_2.State.wait, TutorialCtrl1_2.instance.state);
            Play.Run("wait 1");
            Assert.Equal(TutorialCtrl1_2.State.overall, TutorialCtrl1_2.instance.state);
            Assert.True(Play.Get<MeshRenderer>("COup").enabled);
            Assert.Equal(texts.tut2_tutOverall_ENG, Hint());

            Play.Run("tap 100 100");
            Assert.False(Play.Obj("Tutorial").activeSelf);
            Assert.False(Play.Get<MeshRenderer>("COup").enabled);
            Assert.True(GameMgr.instance.controllable);
        }
    }
}
