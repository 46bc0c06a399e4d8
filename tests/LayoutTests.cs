/*
 * Starts each scene in Korean, waits a second and asks the shell to show the named object; because
 * Said holds everything printed since the start, the first output must be that object's line
 * reporting it active.
 */
using Xunit;

namespace Tests
{
    public class LayoutTests
    {
        [Theory]
        [InlineData("Main", "MainCube")]
        [InlineData("Level01", "Tutorial")]
        [InlineData("Level02", "Tutorial")]
        [InlineData("Level04", "TutorialPanel")]
        [InlineData("Level07", "ObserveBtn")]
        public void SceneLaysOutAndShowsItsState(string scene, string name)
        {
            Play.Start(scene, "korean");
            Play.Run("wait 1", "show " + name);
            Assert.StartsWith(name + " active=True", Play.Said());
            Assert.Equal(scene, UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
        }
    }
}
