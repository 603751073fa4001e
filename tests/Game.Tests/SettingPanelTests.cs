/*
 * Builds a game in a temporary directory and loads a user with id 7 through a JSON envelope sent
 * to ParseJson. It then builds the common scene and opens the settings panel with a uFrame
 * OpenScreenCommand. The test taps through to the setting popup and its volume buttons, and checks
 * the popup, its text and SettingService against one another.
 */
using System;
using System.IO;
using uFrame.Kernel;
using uFrame.MVVM;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;
using static Game.Tests.TestSupport;

namespace Game.Tests
{
    // The settings panel's setting button opens the setting popup; its volume buttons change the
    // volume kept in the device's settings, within 0 to 10.
    [Collection("Engine")]
    public class SettingPanelTests : IDisposable
    {
        /// <summary>
        /// A unique directory per test instance keeps saved settings apart; Dispose deletes it.
        /// </summary>
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "setting-" + Guid.NewGuid().ToString("N"));

        public SettingPanelTests()
        {
            TestSupport.NewGame(_dir);
        }

        public void Dispose()
        {
            TestSupport.EndGame();
            Directory.Delete(_dir, true);
        }

        [Fact]
        public void TheSettingPopupsVolumeButtonsKeepTheVolumeWithinItsRange()
        {
            bool parsed = false;
            // Puts a UserInfo with id 7 into the user data. The popup shows this id below.
            RequestHelper.ParseJson<EmptyApiResponse>("{\"status\":200,\"message\":\"\",\"userContext\":{\"insertOrUpdateMap\":{"
                + "\"UserInfo\":{\"7\":{\"_id\":7,\"userId\":7,\"nickname\":\"Player\",\"level\":1}}}},\"body\":{}}", r => parsed = true);
            TestSupport.RunUntil(() => parsed);
            var layers = CommonScene.Build(typeof(CommonSubSystemLoader));
            // Music volume is set to 1 before the popup opens, so the popup starts at 1.
            Service<SettingService>.Instance.MusicVolume = 1;

            uFrameKernel.Instance.Publish(new OpenScreenCommand { ContentType = typeof(SettingPanelViewModel) });
            // Waits until the panel is shown and no screen transition is still in progress.
            TestSupport.RunUntil(() => CommonScene.Shown<SettingPanelView>() != null && !layers.InProgressScreen);
            Tap(CommonScene.Shown<SettingPanelView>(), "ButtonSetting");
            TestSupport.RunUntil(() => CommonScene.Shown<SettingPopupView>() != null);
            var popup = CommonScene.Shown<SettingPopupView>();
            Assert.Equal(1, popup.SettingPopup.MusicVolume);
            // The user id shows padded with zeros to nine digits: 7 becomes "000000007".
            Assert.Equal("000000007", popup.SettingPopup.UserId);

            // The first Down lowers 1 to 0, and the second is held at the floor of 0.
            Tap(popup, "ButtonMusicDown");
            Tap(popup, "ButtonMusicDown");
            Assert.Equal(0, popup.SettingPopup.MusicVolume);
            Tap(popup, "ButtonMusicUp");
            // The sound volume stays at 10 after Up, the top of its range.
            Tap(popup, "ButtonSoundUp");

            // The popup's change is written back to SettingService.
            Assert.Equal(1, Service<SettingService>.Instance.MusicVolume);
            // The label shows the volume over the maximum, as "1/10".
            Assert.Equal("1/10", popup.transform.Find("TxtMusicVolume").GetComponent<Text>().text);
            Assert.Equal(10, popup.SettingPopup.SoundVolume);
            // The setting popup is still the current popup after the taps.
            Assert.Equal(typeof(SettingPopupViewModel), layers.CurrentPopup);
        }
    }
}
