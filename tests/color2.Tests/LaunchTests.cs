using Silverlight;
using Xunit;

// Every test starts the app on the one static page, so none may run beside another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace color2.Tests
{
    public class LaunchTests
    {
        [Fact]
        public void The_plug_in_starts_the_app_on_the_launch_screen()
        {
            var plugin = new Plugin(new App());

            Assert.Equal(
                "Score: 0 Level: 1 15: To go [Info]\n" +
                "Level 1\n" +
                "ellipse4=White ellipse3=White ellipse2=White ellipse1=White orenge2=Orange blue2=Blue green2=Green red2=Red\n" +
                "ellipse8=White ellipse7=White ellipse6=White ellipse5=White orenge1=Orange blue1=Blue green1=Green red1=Red\n" +
                "start=DarkSlateBlue stroke=White\n" +
                "Start", plugin.Screen);
        }
    }
}
