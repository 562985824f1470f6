/*
 * Checks DecodeGenericSoundPath: a relative path has its environment variable expanded and is
 * placed under the application's base directory, while a rooted path comes back unchanged.
 */
using System;
using System.IO;
using VELMERIX.Application.Services.Audio;
using Xunit;

namespace VELMERIX.Tests.Application
{
    public class AudioServiceTests
    {
        [Fact]
        public void StoredSoundPathIsExpandedAndResolvedAgainstTheApplicationFolder()
        {
            Environment.SetEnvironmentVariable("VELMERIX_TEST_SOUNDS", "sounds");

            string relative = AudioService.DecodeGenericSoundPath(Path.Combine("%VELMERIX_TEST_SOUNDS%", "bell.wav"));
            string rooted = AudioService.DecodeGenericSoundPath(Path.Combine(Path.GetTempPath(), "bell.wav"));

            Assert.Equal(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "sounds", "bell.wav"), relative);
            Assert.Equal(Path.Combine(Path.GetTempPath(), "bell.wav"), rooted);
        }
    }
}
