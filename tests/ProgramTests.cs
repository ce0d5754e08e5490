/*
 * Runs the program's Main through reflection with console output captured and SPEAKER naming a
 * temporary wave file, then checks the printed text or the bytes written to that file. Run deletes
 * the file before each call, so any file found afterwards came from that call; Dispose deletes it
 * at the end.
 */
namespace wintts.Tests {
    using System;
    using System.IO;
    using System.Reflection;
    using Xunit;

    public class ProgramTests : IDisposable {
        String wave = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".wav");

        String Run(params String[] args) {
            var output = new StringWriter();
            Console.SetOut(output);
            Environment.SetEnvironmentVariable("SPEAKER", wave);
            File.Delete(wave);
            // Main is static and non-public, so it needs these binding flags; the args array goes
            // in as its one parameter.
            Assembly.Load("wintts").GetType("wintts.Program")
                .GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, new object[] { args });
            return output.ToString();
        }

        byte[] Spoken(params String[] args) {
            // Speaking is expected to print nothing.
            Assert.Equal("", Run(args));
            return File.ReadAllBytes(wave);
        }

        public void Dispose() {
            File.Delete(wave);
        }

        [Fact]
        public void HelpPrintsTheCommands() {
            Assert.Contains("-t \"sentence\" [\"Voice\"]", Run("-h"));
        }

        [Fact]
        public void SpeaksTheSentenceInTheNamedVoice() {
            var french = Spoken("-t", "Bonjour tout le monde", "French (France)");
            Assert.True(french.Length > 10000);
            Assert.NotEqual(french, Spoken("-t", "Bonjour tout le monde", "English (Great Britain)"));
        }

        [Theory]
        [InlineData("-t", "Hello world")]
        [InlineData("-t", "Hello world", " ")]
        public void WithoutAVoiceSpeaksWithTheFirstInstalledVoice(params String[] args) {
            // The comparison treats Afrikaans as the first installed voice, and a blank voice
            // argument as no voice.
            Assert.Equal(Spoken("-t", "Hello world", "Afrikaans"), Spoken(args));
        }

        [Fact]
        public void AVoiceNotInstalledPrintsAMessageAndSpeaksNothing() {
            Assert.Contains("No Such Voice", Run("-t", "Hello", "No Such Voice"));
            // Run deleted the file, so its absence shows nothing was spoken.
            Assert.False(File.Exists(wave));
        }

        [Theory]
        [InlineData]
        [InlineData("-x", "Hello")]
        public void AnotherFirstArgumentOrNonePrintsNothing(params String[] args) {
            Assert.Equal("", Run(args));
        }
    }
}
