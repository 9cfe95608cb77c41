/*
 * Drives the app's first page on the emulated phone and checks its password flow: a first start
 * offers a new password, Save with one typed keeps it and opens Page1, and every later start asks
 * only for that password.
 */
using Emulator;
using Xunit;

namespace Tests
{
    public class PasswordTests : NewPhone
    {
        [Fact]
        public void FirstStartAsksForANewPassword()
        {
            string screen = new Phone().Screen();
            Assert.StartsWith("== MainPage ==", screen);
            Assert.Contains("Set a new password", screen);
            Assert.DoesNotContain("Enter your password", screen);
        }

        [Fact]
        public void SaveKeepsThePasswordAndOpensThePhotos()
        {
            // With nothing typed in P1, Save leaves the app on MainPage and keeps nothing, so a
            // fresh Phone on the same store still offers a new password.
            Assert.StartsWith("== MainPage ==", Run("press Save").Screen());
            Assert.Contains("Set a new password", new Phone().Screen());
            Assert.StartsWith("== Page1 ==", Run("type P1 abc", "press Save").Screen());
            Assert.Contains("Enter your password", new Phone().Screen());
        }

        [Fact]
        public void LaterStartsUnlockWithThePasswordOnly()
        {
            // The first run is closed before a second Phone starts on the same store, whose screen
            // shows no error until an Unlock fails.
            Run("type P1 abc", "press Save").Close();
            Phone phone = new Phone();
            Assert.DoesNotContain("Set a new password", phone.Screen());
            Assert.DoesNotContain("Wrong password", phone.Screen());
            phone.Do("type P2 x");
            phone.Do("press Unlock");
            Assert.StartsWith("== MainPage ==", phone.Screen());
            // A wrong password keeps the app on MainPage with a message, and a later right one
            // still unlocks.
            Assert.Contains("Wrong password", phone.Screen());
            phone.Do("type P2 abc");
            phone.Do("press Unlock");
            Assert.StartsWith("== Page1 ==", phone.Screen());
        }
    }
}
