/*
 * Each test starts the page through Host and drives it with clicks or wheel events. It then checks
 * the text lines Host prints, one per cover, giving the image path, left, top, z, rotation and
 * scale.
 */
using System;
using System.IO;
using Xunit;

namespace Calnovex.Tests
{
    // One class, so that the tests, which share the stand-in's statics, run one at a time.
    public class MainPageTests
    {
        private const string Ep1InFront = "images/ep1.png left 300 top 40 z 0 rotation 0 scale 1.15";

        [Fact]
        public void StartShowsTheFirstCoverInFrontAndTheOthersTurnedAway()
        {
            // Nine covers give nine lines, and before any input the first cover is the one at left
            // 300, z 0 and scale 1.15.
            string[] screen = Host.Start().Split('\n');

            Assert.Equal(9, screen.Length);
            Assert.Equal(Ep1InFront, screen[0]);
            Assert.Equal("images/ep2.png left 410 top 50 z -100 rotation 65 scale 1", screen[1]);
        }

        [Fact]
        public void ClicksStepForwardAndStopAtTheLastCover()
        {
            Host.Start();
            Host.Act("click");
            string[] screen = Host.Act("click").Split('\n');

            Assert.Equal("images/ep1.png left 160 top 50 z -200 rotation -65 scale 1", screen[0]);
            Assert.Equal("images/ep3.png left 300 top 40 z 0 rotation 0 scale 1.15", screen[2]);
            for (int i = 0; i < 8; i++)
            {
                screen = Host.Act("click").Split('\n');
            }
            Assert.Equal("images/ep9.png left 300 top 40 z 0 rotation 0 scale 1.15", screen[8]);
        }

        [Fact]
        public void TheWheelStepsBothWaysAndStopsAtTheFirstCover()
        {
            Host.Start();

            // As these assertions expect, DOMMouseScroll with detail 3 or onmousewheel with
            // wheelDelta -120 brings the next cover forward. A wheelDelta of 120 goes back, and a
            // repeat at the first cover changes nothing.
            Assert.StartsWith("images/ep2.png left 300 top 40 z 0", Host.Act("window DOMMouseScroll detail=3").Split('\n')[1]);
            Assert.StartsWith(Ep1InFront, Host.Act("document onmousewheel wheelDelta=120"));
            Assert.StartsWith(Ep1InFront, Host.Act("window onmousewheel wheelDelta=120"));
            Assert.StartsWith("images/ep2.png left 300 top 40 z 0", Host.Act("window onmousewheel detail=0 wheelDelta=-120").Split('\n')[1]);
        }

        [Fact]
        public void AnErrorInAHandlerIsReportedToThePageAndThePageGoesOn()
        {
            string start = Host.Start();
            StringWriter errors = new StringWriter();
            // The stub's Eval writes its script to standard error, so swapping in a StringWriter
            // captures what the page reports.
            Console.SetError(errors);

            // "up" does not parse as a double, so Host passes it as a string. The resulting cast
            // failure is expected to reach standard error while the covers stay as they were.
            Assert.Equal(start, Host.Act("window DOMMouseScroll detail=up"));
            Assert.StartsWith("throw new Error(\"Unhandled Error in Silverlight Application Unable to cast object of type 'System.String' to type 'System.Double'.", errors.ToString());
            Assert.NotEqual(start, Host.Act("click"));
        }
    }
}
