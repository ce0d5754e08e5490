namespace wintts {
    using System;
    using System.Linq;
    using System.Speech.Synthesis;

    class Program {
        static void Main(string[] args) {
            // No arguments, or a first argument other than -h or -t, exits silently.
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
                        // A missing sentence argument becomes empty text rather than null.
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

                        String status = args.ElementAtOrDefault(2);
                        // A voice argument that is missing, empty or only whitespace is treated as
                        // absent, so the default choice applies.
                        if (status == null || status.Trim() == "") {
                            var installedVoice = synth.GetInstalledVoices();
                            foreach (var voiceItem in installedVoice) {
                                // Matches the exact full voice name, case included.
                                if (voiceItem.VoiceInfo.Name == "ScanSoft Virginie_Dri40_16kHz") {
                                    status = voiceItem.VoiceInfo.Name;
                                }
                            }
                            if (status == null || status.Trim() == "") {
                                // Reached only when no installed voice matched that name. An empty
                                // voice list makes this index throw, and the catch below prints
                                // the exception message instead of speaking.
                                status = installedVoice[0].VoiceInfo.Name;
                            }
                        }

                        // An argument naming a voice that is not installed throws here, and the
                        // catch below reports it.
                        synth.SelectVoice(status);
                        if (pBuilder != null) {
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
