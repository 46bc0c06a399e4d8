/*
 * Exercises three confirmation dialogs: leaving a level for the main scene, quitting from the main
 * scene, and resetting saved progress. Each test starts a scene through Play with its own prefs
 * file and clicks buttons by object name. It then checks captions in the chosen language, the time
 * scale, camera blur, button states, the progress held by DataMgr and the printed lines. Play.Said
 * returns and also empties the captured output, so a call just before an action lets the next
 * Contains check see only that action's lines.
 */
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;
using Xunit;

namespace Tests
{
    public class DialogTests
    {
        /// <summary>
        /// Expected captions are read from this one instance, shared by every test in the class.
        /// </summary>
        static readonly StructTexts texts = new StructTexts(true);

        [Fact]
        public void GoMainYesFadesOutAndLoadsMain()
        {
            Play.Start("Level03");
            Play.Run("click GoMainBtn");
            Assert.Equal(texts.goMain_text_ask_ENG, Play.Get<Text>("GoMainAsk").text);
            Assert.Equal(texts.positive_ENG, Play.Get<Text>("GoMainYesText").text);
            Assert.True(Play.Get<Blur>("MainCamera").enabled);
            // The pause follows the popup only after this delay; the two tests further down answer
            // inside it.
            Play.Run("wait 0.5");
            Assert.Equal(0f, Time.timeScale);

            Play.Said();
            Play.Run("click GoMainYes");
            Assert.Contains("[audio] SoundEffectMgr: ui_click 1", Play.Said());
            Assert.Equal(1f, Time.timeScale);
            // Once Yes is taken, both answers are locked and LoadingCtrl reports a load in
            // progress until Main is in.
            Assert.False(Play.Get<Button>("GoMainYes").interactable);
            Assert.False(Play.Get<Button>("GoMainNo").interactable);
            Assert.True(LoadingCtrl.instance.loadingState);

            // The fade takes 1 / fadeSpeed = 1.25 s before Main loads.
            Play.Run("wait 1.1");
            // 1.1 s falls short of the 1.25 s fade, so Level03 is still active; by 1.4 s, build
            // index 2 (the scene holding MainCube) has loaded.
            Assert.Equal("Level03", SceneManager.GetActiveScene().name);
            Play.Run("wait 0.3");
            Assert.Equal(2, SceneManager.GetActiveScene().buildIndex);
            Assert.False(LoadingCtrl.instance.loadingState);
            Assert.NotNull(GameObject.Find("MainCube"));
        }

        [Fact]
        public void GoMainNoResumesPlayAndHides()
        {
            Play.Start("Level03", "korean");
            Play.Run("click GoMainBtn", "wait 0.5");
            Assert.Equal(texts.goMain_text_ask_KR, Play.Get<Text>("GoMainAsk").text);
            Assert.Equal(texts.negative_KR, Play.Get<Text>("GoMainNoText").text);
            Assert.Equal(DataMgr.GameState.popup, DataMgr.instance.gameState);

            Play.Run("click GoMainNo");
            Assert.Equal(1f, Time.timeScale);
            Assert.False(Play.Get<Blur>("MainCamera").enabled);
            Assert.False(Play.Obj("GoMainPopup").activeSelf);
            Assert.Equal(DataMgr.GameState.play, DataMgr.instance.gameState);
        }

        [Fact]
        public void NoBeforeThePauseCancelsIt()
        {
            Play.Start("Level03");
            // No is clicked before the 0.5 s wait, so the delayed pause must not still drop the
            // time scale to 0.
            Play.Run("click GoMainBtn", "click GoMainNo", "wait 0.5");
            Assert.Equal(1f, Time.timeScale);
            Assert.Equal("Level03", SceneManager.GetActiveScene().name);
        }

        [Fact]
        public void YesBeforeThePauseStillLoadsMain()
        {
            Play.Start("Level05");
            // Three seconds cover the 1.25 s fade and the load, and time must run again even
            // though Yes came before the pause.
            Play.Run("click GoMainBtn", "click GoMainYes", "wait 3");
            Assert.Equal(1f, Time.timeScale);
            Assert.NotNull(GameObject.Find("MainCube"));
        }

        [Fact]
        public void QuitDialogNoHidesAndYesQuits()
        {
            Play.Start("Main");
            Play.Run("click ExitBtn");
            Assert.Equal(texts.exit_text_ask_ENG, Play.Get<Text>("ExitAsk").text);
            Assert.Equal(texts.negative_ENG, Play.Get<Text>("ExitNoText").text);
            Play.Run("click ExitNo");
            Assert.False(Play.Obj("ExitPopup").activeSelf);
            // After No, Shell.quit stays false; the Yes below goes through the stub
            // Application.Quit, which prints the quit line.
            Assert.False(Example.Shell.quit);

            Play.Run("click ExitBtn", "click ExitYes");
            Assert.Contains("[app] quit", Play.Said());
            Assert.True(Example.Shell.quit);
        }

        [Fact]
        public void ResetYesWipesProgressAndTurnsTheCubeBack()
        {
            // Prefs are key=value lines written to the temporary file before the scene starts;
            // chapter 3 shows the cube at 180 degrees, and chapter 2 in ResetNoOnlyHides shows 90.
            Play.Start("Main", "english", "CurrentLevel=7", "HighLevel=9", "CurrentChapter=3");
            Assert.Equal(7, DataMgr.instance.curLevel);
            Assert.Equal(180f, Play.Obj("MainCube").transform.eulerAngles.y, 2);

            Play.Run("click ResetBtn", "click ResetYes");
            Assert.False(Play.Obj("ResetPopup").activeSelf);
            Assert.Equal(3, DataMgr.instance.curLevel);
            Assert.Equal(3, DataMgr.instance.highLevel);
            Assert.Equal(DataMgr.LastPlayChapter.ch1, DataMgr.instance.lastPlayChapter);
            Assert.Equal(Vector3.zero, Play.Obj("MainCube").transform.eulerAngles);
            Assert.True(Play.Get<Button>("Chapter1Btn").interactable);
            Assert.False(Play.Get<Button>("Chapter2Btn").interactable);
            Assert.False(Play.Get<Button>("Chapter4Btn").interactable);
            // PlayerPrefs only writes the file in Save, and it writes every key it holds, so the
            // reset saved and kept no other key.
            Assert.Equal(new[] { "CurrentLevel=3", "HighLevel=3", "CurrentChapter=1" }, File.ReadAllLines(Play.prefsPath));
        }

        [Fact]
        public void ResetNoOnlyHides()
        {
            Play.Start("Main", "english", "CurrentLevel=7", "CurrentChapter=2");
            Play.Run("click ResetBtn", "click ResetNo");
            Assert.False(Play.Obj("ResetPopup").activeSelf);
            Assert.Equal(7, DataMgr.instance.curLevel);
            Assert.Equal(90f, Play.Obj("MainCube").transform.eulerAngles.y, 2);
            Assert.True(Play.Get<Button>("Chapter2Btn").interactable);
        }

        [Fact]
        public void SoundOffPlaysNoClick()
        {
            Play.Start("Main");
            Play.Run("sound off", "click ExitBtn", "click ExitNo", "click ResetBtn", "click ResetNo");
            // Said returns everything printed since Play.Start, so no audio line may appear from
            // the scene's start onward, not just from the clicks.
            Assert.DoesNotContain("[audio]", Play.Said());
        }
    }
}
