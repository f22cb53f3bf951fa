/*
 * Tests that CommandLink note text reads back what was set, that the shield flag toggles, and that
 * the creation style has all 0xE bits set exactly when the OS major version is 6 or above.
 */
using System;
using CommandLinkControl;
using Xunit;

namespace Tests
{
    public class CommandLinkTests
    {
        /// <summary>
        /// The subclass exists only to expose the protected CreateParams style to the assertion.
        /// </summary>
        private class StyleReader : CommandLink
        {
            public int Style { get { return CreateParams.Style; } }
        }

        [Fact]
        public void NoteTextReadsBackWhatWasSet()
        {
            using (CommandLink link = new CommandLink())
            {
                link.NoteText = "Save";
                Assert.Equal("Save", link.NoteText);
            }
        }

        [Fact]
        public void ShieldIconTurnsOnAndOff()
        {
            using (CommandLink link = new CommandLink())
            {
                // Reading Handle creates the native window first, so the toggles below run against
                // a live control.
                Assert.NotEqual(IntPtr.Zero, link.Handle);
                link.ShieldIcon = true;
                Assert.True(link.ShieldIcon);
                link.ShieldIcon = false;
                Assert.False(link.ShieldIcon);
            }
        }

        [Fact]
        public void CreateParamsCarryCommandLinkStyleFromVersionSix()
        {
            using (StyleReader link = new StyleReader())
            {
                Assert.Equal(Environment.OSVersion.Version.Major >= 6, (link.Style & 0xE) == 0xE);
            }
        }
    }
}
