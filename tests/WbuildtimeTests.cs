using System;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace WBuildtime.Tests
{
    public class WbuildtimeTests
    {
        // Each form is disposed at once, so that none is left open beside the window of the OK button's test.
        static string[] Message(out Color color, params string[] args)
        {
            using (Wbuildtime form = new Wbuildtime(args))
            {
                RichTextBox box = form.Controls.OfType<RichTextBox>().Single();
                color = box.ForeColor;
                return box.Lines;
            }
        }

        // The build time expected is derived from the "End time" line the form printed, so no test depends on timing.
        static void AssertTimes(string[] lines, string start)
        {
            Assert.Equal("Start time  : " + start, lines[0]);
            TimeSpan build = TimeSpan.Parse(lines[1].Substring("End time   : ".Length)) - TimeSpan.Parse(start);
            if (build < TimeSpan.Zero)
                build += TimeSpan.FromDays(1);
            Assert.Equal("Build time : " + build.ToString(@"hh\:mm\:ss"), lines[2]);
        }

        [Fact]
        public void ShowsBuildTimeOfOneDigitHourWithProject()
        {
            Color color;
            string[] lines = Message(out color, "9:05:03.12", "MyProject");
            Assert.Equal(Color.Green, color);
            AssertTimes(lines, "09:05:03");
            Assert.Equal("Project: MyProject", lines[3]);
        }

        [Fact]
        public void TwoDigitHourBuildCrossingMidnightAddsADay()
        {
            // Unless the test ends at 23:59:59 itself, the end time lies before 23:59:59 and the difference wraps.
            Color color;
            string[] lines = Message(out color, "23:59:59.99");
            Assert.Equal(Color.Green, color);
            AssertTimes(lines, "23:59:59");
            Assert.DoesNotContain(lines, line => line.StartsWith("Project"));
        }

        [Theory]
        [InlineData(null)]              // no argument
        [InlineData("9:05:0")]          // shorter than 7 characters
        [InlineData("123:00:00.00")]    // ':' neither at index 1 nor 2
        [InlineData("a:00:00.00")]      // one-digit hour over 9
        [InlineData("9:60:00.00")]      // minute tens over 5
        [InlineData("9:0a:00.00")]      // minute units over 9
        [InlineData("9:00-00.00")]      // no ':' before the seconds
        [InlineData("9:00:60.00")]      // second tens over 5
        [InlineData("9:00:0a.00")]      // second units over 9
        [InlineData("30:00:00.00")]     // hour tens over 2
        [InlineData("1a:00:00.00")]     // hour units over 9
        [InlineData(" 9:05:03.12")]     // hour tens below '0': %time% pads a one-digit hour with a space
        [InlineData("24:00:00.00")]     // hour over 23
        [InlineData("12:60:00.00")]
        [InlineData("12:0a:00.00")]
        [InlineData("12:34-56.00")]
        [InlineData("12:00:60.00")]
        [InlineData("12:00:0a.00")]
        public void WrongParameterShowsRedHelp(string time)
        {
            Color color;
            string[] lines = Message(out color, time == null ? new string[0] : new[] { time, "MyProject" });
            Assert.Equal(Color.Red, color);
            Assert.Equal("Wrong parameter", lines[0]);
        }

        [Fact]
        public void OKButtonEndsTheProgram()
        {
            Thread program = new Thread(() =>
            {
                // Once the window waits for input, its OK button is clicked on the window's own thread.
                EventHandler click = null;
                click = (sender, e) =>
                {
                    Application.Idle -= click;
                    Application.OpenForms.OfType<Wbuildtime>().Single().Controls.OfType<Button>().Single().PerformClick();
                };
                Application.Idle += click;
                typeof(Wbuildtime).Assembly.EntryPoint.Invoke(null, new object[] { new[] { "9:05:03.12" } });
            });
            program.IsBackground = true;
            program.SetApartmentState(ApartmentState.STA);
            program.Start();
            Assert.True(program.Join(30000), "the program still runs after OK was clicked");
        }
    }
}
