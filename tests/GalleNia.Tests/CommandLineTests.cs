/*
 * Runs the program's command line through Jobs.Run and checks the exit code for each case: no
 * word, an unknown word, Encrypt with and without its output file, Encrypt with a configuration
 * that lacks agent settings, runprocess with a real, missing or absent script, and shortcut with
 * good and bad arguments. Effects are checked on disk and in Jobs.LogText. The configuration test
 * puts the shipped file back in a finally block, so later tests in the same process read it again.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Text.RegularExpressions;
using System.Threading;
using FenbeRex.SAAgentCommon;
using FenbeRex.SAInfrastructure;
using FenbeRex.SAInfrastructure.AgentConfiguration;
using Xunit;

namespace FenbeRex.SessionUtilities.Tests
{
    public class CommandLineTests
    {
        [Fact]
        public void NoWordAndUnknownWordAreRefusedAndLogged()
        {
            // With no word at all the run ends with eNotHaveArguments.
            Assert.Equal((int)eExitCodes.eNotHaveArguments, Jobs.Run());
            // The lower-case "encrypt" with two more arguments counts as unknown
            // (eInvalidCommandArguments), while "Encrypt" is accepted in the tests below.
            Assert.Equal((int)eExitCodes.eInvalidCommandArguments, Jobs.Run("encrypt", "text", "file"));
            // The log line quotes the refused word as it was typed.
            Assert.Contains("Invalid Commad Arguments: encrypt", Jobs.LogText());
        }

        [Fact]
        public void AConfigurationWithoutAgentSettingsEndsWithAFailureCode()
        {
            // The shipped configuration text is kept so the finally block can restore it whatever
            // the assertion does.
            string l_szShipped = File.ReadAllText(AgentConfig.ConfigFilePath);
            try
            {
                // With m_AgentCommunication set to null, even a well-formed Encrypt call ends with
                // eInvalidCommandArguments.
                File.WriteAllText(AgentConfig.ConfigFilePath, "{ \"m_AgentCommunication\": null }");
                Assert.Equal((int)eExitCodes.eInvalidCommandArguments, Jobs.Run("Encrypt", "some licence text", Jobs.TempPath("licence.txt")));
            }
            finally
            {
                File.WriteAllText(AgentConfig.ConfigFilePath, l_szShipped);
                // Loading the shared configuration instance again after the restore keeps later
                // tests from running with the null settings.
                CSingleton<AgentConfig>.CreateInstance().LoadConf();
            }
        }

        [Fact]
        public void EncryptWritesTheTextAndItsDecryptableForm()
        {
            string l_szFile = Jobs.TempPath("licence.txt");

            Assert.Equal((int)eExitCodes.eNoError, Jobs.Run("Encrypt", "some licence text", l_szFile));

            // The file must hold exactly the labels, the input text and one run of non-space
            // characters (the encrypted form), separated by \r\n breaks, with nothing after them.
            Match l_Match = Regex.Match(File.ReadAllText(l_szFile), @"^Input Buffer: \r\n some licence text\r\n Encrypt buffer\r\n (\S+)$");
            Assert.True(l_Match.Success);
            string l_szDecrypted = null;
            // The encrypted form is checked by decrypting it back as UTF-8, not by comparing it
            // with a fixed string.
            Assert.True(new EncryptionUtilities().DecryptString(l_Match.Groups[1].Value, ref l_szDecrypted, System.Text.Encoding.UTF8).Success);
            Assert.Equal("some licence text", l_szDecrypted);
        }

        [Fact]
        public void EncryptWithoutTheFileIsRefused()
        {
            // Without the output-file argument the code is eErrorInEncryptLicense, not the
            // invalid-arguments code.
            Assert.Equal((int)eExitCodes.eErrorInEncryptLicense, Jobs.Run("Encrypt", "some licence text"));
        }

        [Fact]
        public void RunProcessStartsTheScript()
        {
            string l_szMark = Jobs.TempPath("ran.txt");
            string l_szScript = Jobs.TempPath("job.sh");
            File.WriteAllText(l_szScript, "#!/bin/sh\necho ran > '" + l_szMark + "'\n");
            // On Unix a script needs the execute bit before it can be started as a process.
            Process.Start("chmod", "+x " + l_szScript).WaitForExit();

            Assert.Equal((int)eExitCodes.eNoError, Jobs.Run("runprocess", l_szScript));

            // The exit code can come back before the script has run, so the mark file is polled
            // for up to 50 × 100 ms = 5 s.
            for (int i = 0; i < 50 && !File.Exists(l_szMark); i++) Thread.Sleep(100);
            Assert.True(File.Exists(l_szMark));
        }

        [Fact]
        public void RunProcessRefusesAMissingOrUnstartableFile()
        {
            Assert.Equal((int)eExitCodes.eInvalidCommandArguments, Jobs.Run("runprocess"));
            // A path to nothing gives eErrorInCreateProcess, unlike the missing argument above.
            Assert.Equal((int)eExitCodes.eErrorInCreateProcess, Jobs.Run("runprocess", Jobs.TempPath("nothing-here")));
        }

        [Fact]
        public void ShortcutIsWrittenFromItsArguments()
        {
            // The temporary folder takes the place of the menu folder.
            string l_szMenu = Path.GetDirectoryName(Jobs.TempPath("x"));

            // The arguments, in order, are: link name, menu folder, subfolder, target URL, icon, a
            // numeric hotkey and a refresh flag. The file goes to menu folder/subfolder/link name
            // and holds the URL, hotkey and flag as key=value lines.
            Assert.Equal((int)eExitCodes.eNoError, Jobs.Run("shortcut", "Help.url", l_szMenu, "FenbeRex", "https://help.example/desk", "fenberex.ico", "1603", "1"));

            string l_szText = File.ReadAllText(Path.Combine(l_szMenu, "FenbeRex", "Help.url"));
            Assert.Contains("URL=https://help.example/desk", l_szText);
            Assert.Contains("HotKey=1603", l_szText);
            Assert.Contains("RefreshIcons=1", l_szText);
        }

        [Fact]
        public void ShortcutWithAWordForHotkeyCreatesNothing()
        {
            string l_szLink = Jobs.TempPath("Help.url");

            // A hotkey given as a word fails with eErrorInCreateShortcut and leaves no file at the
            // link path. A call with only two arguments after the word fails the same way.
            Assert.Equal((int)eExitCodes.eErrorInCreateShortcut, Jobs.Run("shortcut", l_szLink, "None", "FenbeRex", "https://help.example/desk", "fenberex.ico", "Ctrl", "0"));
            Assert.False(File.Exists(l_szLink));
            Assert.Equal((int)eExitCodes.eErrorInCreateShortcut, Jobs.Run("shortcut", l_szLink, "None"));
        }
    }
}
