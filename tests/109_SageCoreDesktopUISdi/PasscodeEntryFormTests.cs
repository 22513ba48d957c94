using Sage.Core.Desktop.UI.Sdi;
using Xunit;

namespace Tests.SageCoreDesktopUISdi
{
    // The whole PasscodeEntryForm can't be shown under Mono: libgdiplus can't measure a font of a
    // PrivateFontCollection, which FontManager uses; the passcode page itself runs.
    public class PasscodePageTests
    {
        [Fact]
        public void APastedPasscodeKeepsOnlyItsDigitsAndEnablesOk()
        {
            using (var page = new PasscodePage())
            {
                Assert.False(page.OkEnabled);
                page.Passcode = "123-456-789";
                Assert.Equal("123456789", page.Passcode);
                Assert.True(page.OkEnabled);
            }
        }
    }
}
