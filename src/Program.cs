/*
 * Command-line tool that speaks one sentence aloud through the default audio device using
 * System.Speech. With -h it prints usage; with -t it wraps the second argument in a prompt with
 * default volume, medium rate and no emphasis, picks a voice, and speaks it. Any exception during
 * -t is printed as its message. Other or missing arguments do nothing.
 */
namespace wintts {
    using System;
    using System.Linq;
    using System.Speech.Synthesis;

    class Program {
        static void Main(string[] args) {
            if (args.Length > 0) {
                if (args[0] == "-h") {
                    Console.WriteLine("Commands : ");
                    Console.WriteLine("-h : get help");
                    Console.WriteLine("-t \"sentence\" [\"Voice\"]: speak, eg : -t \"My sentence\" \"MyInstalledVoice\"  ");
                    return;
                }
                if (args[0] == "-t") {
                    try {
                        String textToSpeak = args.ElementAtOrDefault(1);
                        // Missing text becomes an empty string, so AppendText never receives null
                        // and the prompt simply speaks nothing.
                        textToSpeak = textToSpeak == null ? "" : textToSpeak;
                        PromptBuilder pBuilder = new PromptBuilder();
                        PromptStyle pStyle = new PromptStyle();
                        pStyle.Volume = PromptVolume.Default;
                        pStyle.Rate = PromptRate.Medium;
                        pStyle.Emphasis = PromptEmphasis.None;
                        pBuilder.StartStyle(pStyle);
                        pBuilder.StartParagraph();
                        pBuilder.StartSentence();
                        pBuilder.AppendText(textToSpeak);
                        pBuilder.EndSentence();
                        pBuilder.EndParagraph();
                        pBuilder.EndStyle();
                        SpeechSynthesizer synth = new SpeechSynthesizer();
                        synth.SetOutputToDefaultAudioDevice(); // Speaker

                        String voiceName = args.ElementAtOrDefault(2);
                        // A third argument that is absent or whitespace only, as in -t "Hi" "  ",
                        // triggers the voice fallback.
                        if (voiceName == null || voiceName.Trim() == "") {
                            var installedVoices = synth.GetInstalledVoices();
                            // Every installed voice is checked, and the hard-coded name is chosen
                            // only if it is installed.
                            foreach (var voiceItem in installedVoices) {
                                if (voiceItem.VoiceInfo.Name == "ScanSoft Virginie_Dri40_16kHz") {
                                    voiceName = voiceItem.VoiceInfo.Name;
                                }
                            }
                            if (voiceName == null || voiceName.Trim() == "") {
                                // If that voice is absent, the first installed voice is used; with
                                // no voices installed, this index throws and the catch prints the
                                // message.
                                voiceName = installedVoices[0].VoiceInfo.Name;
                            }
                        }

                        // SelectVoice throws when no installed voice matches the name, which is
                        // reported by the catch below.
                        synth.SelectVoice(voiceName);
                        if (pBuilder != null) {
                            // Speak blocks until the whole prompt has played, so the process stays
                            // alive until speech ends.
                            synth.Speak(pBuilder);
                        }
                    }
                    catch (Exception ex) {
                        Console.WriteLine(ex.Message);
                    }
                }
            }
        }
    }
}
