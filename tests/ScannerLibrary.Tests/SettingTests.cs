/*
 * Checks that ScannerService saves settings and that Initialize("1") reads them back, using a
 * fresh temporary folder for each test that TestFolder provides. The service writes through
 * SaveSetting, SaveSettingForUnSavedFile, SaveSettingForIsFirstSeenNewScanner,
 * SaveSettingAfterUpload and SetUserId. Initialize answers a ScannerSetting whose Messages is null
 * on success. The tests rely on the base constructor to reset the static Setting paths and UserId
 * before each one.
 */
using System.Drawing;
using System.IO;
using System.Xml;
using Xunit;

namespace ScannerLibrary.Tests
{
    public class SettingTests : TestFolder
    {
        [Fact]
        public void InitializeOnEmptyFolderAnswersDefaultsAndWritesScannerRoot()
        {
            // No Setting.xml exists yet, so Initialize must answer defaults and create the file
            // itself.
            ScannerSetting setting = new ScannerService().Initialize("1");

            Assert.Null(setting.Messages);
            // Packing the seven fields into arrays compares them all in one assertion, in this
            // fixed order.
            Assert.Equal(new object[] { 4, 100, 0, 2, 2, false, 0 },
                new object[] { setting.Color, setting.Resolution, setting.PageSize, setting.ScannerType, setting.OutPutType, setting.ShowUI, setting.UnSavedFile });
            var doc = new XmlDocument();
            doc.Load(Setting.SettingPath);
            // UserId was reset to null, so the element is named UserId_ with no suffix; compare
            // UserId_alice after SetUserId.
            Assert.NotNull(doc.SelectSingleNode("/Scanner/UserId_"));
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void SaveSettingIsReadBackByInitialize(bool initializeFirst)
        {
            var service = new ScannerService();
            // One case has SaveSetting create the file from nothing, and the other has it update a
            // file that Initialize already wrote.
            if (initializeFirst)
                service.Initialize("1");

            Assert.Equal(new[] { "1" }, service.SaveSetting("WIA-1", 2, 300, 5, 1, 1, true));

            ScannerSetting setting = service.Initialize("1");
            Assert.Null(setting.Messages);
            Assert.Equal(new object[] { "WIA-1", 2, 300, 5, 1, 1, true },
                new object[] { setting.ScannerId, setting.Color, setting.Resolution, setting.PageSize, setting.ScannerType, setting.OutPutType, setting.ShowUI });
            // Port is not a SaveSetting argument, so it is written through Setting directly, and
            // Initialize must then report it.
            new Setting().SaveSetting(new ScannerSetting { ScannerId = "WIA-1", Port = 8091 });
            Assert.Equal(8091, service.Initialize("1").Port);
        }

        [Fact]
        public void UnsavedPagesAreRememberedAndResetAfterUpload()
        {
            var service = new ScannerService();
            service.SaveSetting("TWAIN-1", 1, 200, 0, 2, 1, false);
            // Two pages named 1 and 2 go into the image folder; SaveSettingForUnSavedFile is
            // expected to count them.
            WritePages(new Size(10, 10), new Size(10, 10));

            Assert.True(service.SaveSettingForUnSavedFile("1"));
            Assert.Equal(2, service.Initialize("1").UnSavedFile);

            // Passing 0 clears the remembered count, so the next Initialize answers 0.
            Assert.True(service.SaveSettingAfterUpload(0, "1"));
            Assert.Equal(0, service.Initialize("1").UnSavedFile);
        }

        [Fact]
        public void FirstSeenNewScannerIsRemembered()
        {
            var service = new ScannerService();
            service.SaveSetting("TWAIN-1", 1, 200, 0, 2, 1, false);

            Assert.True(service.SaveSettingForIsFirstSeenNewScanner(1));

            Assert.Equal(1, service.Initialize("1").IsFirstSeenNewScanner);
        }

        [Fact]
        public void SetUserIdGivesTheUserOwnFolderAndElement()
        {
            var service = new ScannerService();
            service.SaveSetting("WIA-1", 2, 300, 5, 1, 1, true);

            // SetUserId switches the current user, so the next Initialize reads alice's element
            // and answers defaults instead of the saved 300.
            Assert.True(service.SetUserId("alice", "1"));
            ScannerSetting alice = service.Initialize("1");

            Assert.Null(alice.Messages);
            Assert.Equal(new object[] { 4, 100, 0, 2, 2, false, 0 },
                new object[] { alice.Color, alice.Resolution, alice.PageSize, alice.ScannerType, alice.OutPutType, alice.ShowUI, alice.UnSavedFile });

            Assert.True(Directory.Exists(Path.Combine(Setting.MainDirectory, "alice", "Image")));
            var doc = new XmlDocument();
            doc.Load(Setting.SettingPath);
            Assert.NotNull(doc.SelectSingleNode("/Scanner/UserId_alice"));
            // Clearing UserId returns to the unnamed user, whose saved Resolution of 300 must
            // still be intact.
            Setting.UserId = null;
            Assert.Equal(300, service.Initialize("1").Resolution);
        }

        [Fact]
        public void UnreadableSettingFileGivesItsErrorInMessages()
        {
            // The root and the UserId_ element are never closed, so the file is malformed;
            // Initialize must report exactly one message rather than throw.
            File.WriteAllText(Setting.SettingPath, "<Scanner><UserId_>");

            ScannerSetting setting = new ScannerService().Initialize("1");

            Assert.Single(setting.Messages);
        }
    }
}
