using UnityEngine;
using Xunit;

namespace Tests
{
    public class MenuTests
    {
        [Fact]
        public void MenuButtonSlidesTowardTheCameraAndBack()
        {
            using var play = new Play();
            var button = GameObject.Find("LevelSelect").transform;
            var camera = GameObject.Find("MainMenuCam").transform.position;
            float before = Vector3.Distance(button.position, camera);
            play.Run("mouse 400 380");
            Assert.Equal(35, before - Vector3.Distance(button.position, camera), 1);
            play.Run("mouse 10 10");
            Assert.Equal(new Vector3(0, 15, 0), button.position);
        }
    }
}
