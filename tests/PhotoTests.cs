/*
 * Checks the photo list on Page1 through the emulated phone. Photos come in through the gallery or
 * camera choosers as JPEG files written for each test, and the screen lists each image as a
 * width-by-height line. The tests compare these lines after taps, restarts and returns to the app.
 * Each test first unlocks with a new password, which also keeps it for later starts.
 */
using System.IO;
using System.IO.IsolatedStorage;
using System.Linq;
using System.Text.RegularExpressions;
using Emulator;
using StbImageWriteSharp;
using Xunit;

namespace Tests
{
    public class PhotoTests : NewPhone
    {
        private static void WriteJpeg(Stream stream, int width, int height)
        {
            // Three bytes per pixel in RGB order, all zero, so a 64 by 48 photo takes 9216 bytes;
            // only its size matters to the tests.
            new ImageWriter().WriteJpg(new byte[width * height * 3], width, height, ColorComponents.RedGreenBlue, stream, 90);
        }

        private static string Photo(int width, int height)
        {
            // Files go under Home, this test run's own temporary folder, and are named by size, so
            // two photos of one size share a path.
            string path = Path.Combine(Home, width + "x" + height + ".jpg");
            using (FileStream file = File.Create(path))
            {
                WriteJpeg(file, width, height);
            }
            return path;
        }

        // The sizes of the images on the screen, in order.
        private static string[] Images(Phone phone)
        {
            // A line counts as an image only if it is digits, an x and digits and nothing else, as
            // in 64x48.
            return phone.Screen().Split('\n').Where(line => Regex.IsMatch(line, @"^\d+x\d+$")).ToArray();
        }

        private static Phone Unlocked(params string[] lines)
        {
            // Sets the password abc on the first start before the given lines, which leaves the
            // app on Page1.
            return Run(new string[] { "type P1 abc", "press Save" }.Concat(lines).ToArray());
        }

        [Fact]
        public void AnEmptyStoreHasNoPhotosYet()
        {
            Phone phone = Unlocked();
            Assert.Contains("No photos yet", phone.Screen());
            Assert.Empty(Images(phone));
        }

        [Fact]
        public void TheGalleryAddsThePhotoChosenAndCancelAddsNone()
        {
            Phone phone = Unlocked("bar gallery");
            Assert.StartsWith("== PhotoChooserTask ==", phone.Screen());
            phone.Do("photo " + Photo(64, 48));
            Assert.Equal(new string[] { "64x48" }, Images(phone));
            Assert.DoesNotContain("No photos yet", phone.Screen());
            phone.Do("bar gallery");
            phone.Do("cancel");
            Assert.StartsWith("== Page1 ==", phone.Screen());
            Assert.Equal(new string[] { "64x48" }, Images(phone));
        }

        [Fact]
        public void TheCameraAddsThePhotoTakenAndARestartKeepsThem()
        {
            Phone phone = Unlocked("bar camera");
            Assert.StartsWith("== CameraCaptureTask ==", phone.Screen());
            phone.Do("photo " + Photo(32, 40));
            phone.Do("bar camera");
            phone.Do("photo " + Photo(20, 10));
            string[] images = Images(phone);
            // The two photos are compared sorted, so here their order on the screen does not
            // matter; the restart below then needs the same order as before.
            Assert.Equal(new string[] { "20x10", "32x40" }, images.OrderBy(size => size));
            Assert.DoesNotContain("No photos yet", phone.Screen());
            phone.Close();
            Assert.Equal(images, Images(Run("type P2 abc", "press Unlock")));
        }

        [Fact]
        public void ATapShowsThatPhotoFullSize()
        {
            Phone phone = Unlocked("bar gallery", "photo " + Photo(64, 48), "bar gallery", "photo " + Photo(32, 40));
            string[] images = Images(phone);
            // Taps count from 1, so this opens the second image listed, images[1].
            phone.Do("tap 2");
            Assert.StartsWith("== DisplayImage ==", phone.Screen());
            Assert.Equal(new string[] { images[1] }, Images(phone));
            phone.Do("back");
            Assert.Equal(images, Images(phone));
        }

        [Fact]
        public void ComingBackToTheAppReloadsThePhotos()
        {
            Phone phone = Unlocked("bar gallery");
            // The file named 1 is put straight into the store while the chooser is open, and
            // cancelling back to Page1 must show it, so the page reads the store again on return.
            using (IsolatedStorageFile store = IsolatedStorageFile.GetUserStoreForApplication())
            {
                using (Stream file = store.CreateFile("1"))
                {
                    WriteJpeg(file, 16, 16);
                }
            }
            phone.Do("cancel");
            Assert.Equal(new string[] { "16x16" }, Images(phone));
        }
    }
}
