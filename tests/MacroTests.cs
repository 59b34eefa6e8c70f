using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using StrixImpact;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The user32 stand-in writes each input call VirtualKeys makes to the file named by
    /// USER32_INPUT_LOG.
    /// </summary>
    public class MacroTests : IDisposable
    {
        private const string MACRO_NAME = "test macro";
        private const string OTHER_MACRO_NAME = "other macro";
        private readonly string m_strLog = Path.GetTempFileName();

        private static readonly string[] ONE_PLAY =
        {
            "keybd_event 65 down", "keybd_event 65 up",
            "keybd_event 101 down", "keybd_event 101 up",
            "mouse_event left down", "mouse_event left up",
            "mouse_event x2 down", "mouse_event x2 up",
            "mouse_event wheel 120"
        };

        public MacroTests()
        {
            Environment.SetEnvironmentVariable("USER32_INPUT_LOG", m_strLog);
            Directory.CreateDirectory(IniHelperTests.CONFIG_DIR);
            IniHelper.getInstance().setConfig("Button 4", "Macro Name", MACRO_NAME);
            IniHelper.getInstance().setConfig("Button 5", "Macro Name", OTHER_MACRO_NAME);
        }

        public void Dispose()
        {
            File.Delete(Macro.MACRO_DIR + MACRO_NAME + ".GMAC");
            File.Delete(Macro.MACRO_DIR + OTHER_MACRO_NAME + ".GMAC");
            File.Delete(m_strLog);
        }

        private void WriteMacro(int iPlayCount)
        {
            Directory.CreateDirectory(Macro.MACRO_DIR);
            File.WriteAllText(Macro.MACRO_DIR + MACRO_NAME + ".GMAC",
                "Press,A\r\nDelay,300\r\nRelease,A\r\nPress,KeyPad5\r\nRelease,KeyPad5\r\n" +
                "Press,Left Click\r\nRelease,Left Click\r\nPress,Forward\r\nRelease,Forward\r\n" +
                "Press,Scroll Up\r\nRelease,Scroll Up\r\n" + iPlayCount + "\r\n");
        }

        /// <summary>
        /// Button 5's macro: B pressed and released, played once.
        /// </summary>
        private void WriteOtherMacro()
        {
            File.WriteAllText(Macro.MACRO_DIR + OTHER_MACRO_NAME + ".GMAC", "Press,B\r\nRelease,B\r\n1\r\n");
        }

        private string[] WaitForInput(int nLines)
        {
            Stopwatch sw = Stopwatch.StartNew();
            string[] lines = File.ReadAllLines(m_strLog);
            while (lines.Length < nLines && sw.ElapsedMilliseconds < 5000)
            {
                Thread.Sleep(20);
                lines = File.ReadAllLines(m_strLog);
            }
            return lines;
        }

        [Fact]
        public void PlaysTheButtonsMacroWithItsKeysClicksAndDelays()
        {
            WriteMacro(1);
            Stopwatch sw = Stopwatch.StartNew();

            Macro.getInstance().ExecuteMacro(4);

            Assert.Equal(ONE_PLAY, WaitForInput(ONE_PLAY.Length));
            Assert.True(sw.ElapsedMilliseconds >= 300);
            Thread.Sleep(300);
            Assert.Equal(ONE_PLAY.Length, File.ReadAllLines(m_strLog).Length);
        }

        [Fact]
        public void PlayCountOfTwoPlaysTwice()
        {
            WriteMacro(2);

            Macro.getInstance().ExecuteMacro(4);

            Assert.Equal(ONE_PLAY.Concat(ONE_PLAY), WaitForInput(2 * ONE_PLAY.Length));
            Thread.Sleep(700);
            Assert.Equal(2 * ONE_PLAY.Length, File.ReadAllLines(m_strLog).Length);
        }

        [Fact]
        public void PlayCountOfZeroRepeatsUntilTriggeredAgain()
        {
            WriteMacro(0);

            Macro.getInstance().ExecuteMacro(4);
            Assert.True(WaitForInput(3 * ONE_PLAY.Length).Length >= 3 * ONE_PLAY.Length);
            Macro.getInstance().ExecuteMacro(4);

            int nLines = File.ReadAllLines(m_strLog).Length;
            Thread.Sleep(700);
            Assert.Equal(nLines, File.ReadAllLines(m_strLog).Length);
        }

        [Fact]
        public void AnotherMacroStartedDuringPlaybackLeavesTheFirstOneItsOwnSteps()
        {
            WriteMacro(1);
            WriteOtherMacro();

            Macro.getInstance().ExecuteMacro(4);
            WaitForInput(1);
            Macro.getInstance().ExecuteMacro(5);

            string[] lines = WaitForInput(ONE_PLAY.Length + 2);
            Assert.Equal(new[] { "keybd_event 66 down", "keybd_event 66 up" }, lines.Where(line => line.StartsWith("keybd_event 66")));
            Assert.Equal(ONE_PLAY, lines.Where(line => !line.StartsWith("keybd_event 66")));
        }

        [Fact]
        public void StoppingALoopBetweenAPressAndItsReleaseReleasesTheKey()
        {
            WriteMacro(0);

            Macro.getInstance().ExecuteMacro(4);
            WaitForInput(1);
            Macro.getInstance().ExecuteMacro(4);

            Assert.Equal(new[] { "keybd_event 65 down", "keybd_event 65 up" }, File.ReadAllLines(m_strLog));
        }

        [Fact]
        public void ALoopStaysStoppableWhileAnotherMacroPlaysBesideIt()
        {
            WriteMacro(0);
            WriteOtherMacro();

            Macro.getInstance().ExecuteMacro(4);
            WaitForInput(1);
            Macro.getInstance().ExecuteMacro(5);
            Thread.Sleep(100);
            Macro.getInstance().ExecuteMacro(4);

            int nLines = File.ReadAllLines(m_strLog).Length;
            Thread.Sleep(700);
            Assert.Equal(nLines, File.ReadAllLines(m_strLog).Length);
        }
    }
}
