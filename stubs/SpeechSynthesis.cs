// Stand-in for System.Speech.Synthesis, which works on Windows only: the members Program.cs calls,
// speaking through espeak-ng with its own voices. The default audio device is the wave file that
// the environment variable SPEAKER names, where it is set.
namespace System.Speech.Synthesis {
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Linq;

    public enum PromptVolume { Default }
    public enum PromptRate { Medium }
    public enum PromptEmphasis { None }

    public class PromptStyle {
        public PromptVolume Volume;
        public PromptRate Rate;
        public PromptEmphasis Emphasis;
    }

    public class PromptBuilder {
        internal String Text = "";
        public void StartStyle(PromptStyle style) { }
        public void EndStyle() { }
        public void StartParagraph() { }
        public void EndParagraph() { }
        public void StartSentence() { }
        public void EndSentence() { }
        public void AppendText(String text) { Text += text; }
    }

    public class VoiceInfo {
        public String Name;
        internal String File;
    }

    public class InstalledVoice {
        public VoiceInfo VoiceInfo;
    }

    public class SpeechSynthesizer {
        String output, voice;

        static String Run(params String[] args) {
            var process = Process.Start(new ProcessStartInfo("espeak-ng", args) { RedirectStandardOutput = true });
            return process.StandardOutput.ReadToEnd();
        }

        public void SetOutputToDefaultAudioDevice() {
            output = Environment.GetEnvironmentVariable("SPEAKER");
        }

        public List<InstalledVoice> GetInstalledVoices() {
            // Below the heading: Pty Language Age/Gender VoiceName File ..., the name's spaces written as _.
            return Run("--voices").Split('\n').Skip(1).Select(line => line.Split(' ', StringSplitOptions.RemoveEmptyEntries))
                .Where(columns => columns.Length > 4)
                .Select(columns => new InstalledVoice { VoiceInfo = new VoiceInfo { Name = columns[3].Replace('_', ' '), File = columns[4] } })
                .ToList();
        }

        public void SelectVoice(String name) {
            var installed = GetInstalledVoices().FirstOrDefault(item => item.VoiceInfo.Name == name);
            voice = installed?.VoiceInfo.File ?? throw new ArgumentException("No installed voice is named \"" + name + "\".");
        }

        public void Speak(PromptBuilder prompt) {
            var args = new List<String> { "-v", voice, "--", prompt.Text };
            if (output != null) {
                args.InsertRange(0, new[] { "-w", output });
            }
            Run(args.ToArray());
        }
    }
}
