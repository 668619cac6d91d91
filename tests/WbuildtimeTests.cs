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
        static RichTextBox Message(params string[] args)
        {
            return new Wbuildtime(args).Controls.OfType<RichTextBox>().Single();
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
            RichTextBox box = Message("9:05:03.12", "MyProject");
            Assert.Equal(Color.Green, box.ForeColor);
            AssertTimes(box.Lines, "09:05:03");
            Assert.Equal("Project: MyProject", box.Lines[3]);
        }

        [Fact]
        public void TwoDigitHourBuildCrossingMidnightAddsADay()
        {
            // Unless the test ends at 23:59:59 itself, the end time lies before 23:59:59 and the difference wraps.
            RichTextBox box = Message("23:59:59.99");
            Assert.Equal(Color.Green, box.ForeColor);
            AssertTimes(box.Lines, "23:59:59");
            Assert.DoesNotContain(box.Lines, line => line.StartsWith("Project"));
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
        [InlineData("24:00:00.00")]     // hour over 23
        [InlineData("12:60:00.00")]
        [InlineData("12:0a:00.00")]
        [InlineData("12:34-56.00")]
        [InlineData("12:00:60.00")]
        [InlineData("12:00:0a.00")]
        public void WrongParameterShowsRedHelp(string time)
        {
            RichTextBox box = Message(time == null ? new string[0] : new[] { time, "MyProject" });
            Assert.Equal(Color.Red, box.ForeColor);
            Assert.StartsWith("Wrong parameter", box.Text);
        }

        [Fact]
        public void OKButtonEndsTheProgram()
        {
            Thread program = new Thread(() => typeof(Wbuildtime).Assembly.EntryPoint.Invoke(null, new object[] { new[] { "9:05:03.12" } }));
            program.IsBackground = true;
            program.SetApartmentState(ApartmentState.STA);
            program.Start();
            Form form = null;
            for (int i = 0; i < 300 && form == null; i++)
            {
                Thread.Sleep(100);
                form = Application.OpenForms.OfType<Wbuildtime>().FirstOrDefault(shown => shown.Visible);
            }
            Assert.NotNull(form);
            form.Invoke(new Action(() => form.Controls.OfType<Button>().Single().PerformClick()));
            Assert.True(program.Join(30000), "the program still runs after OK was clicked");
        }
    }
}
