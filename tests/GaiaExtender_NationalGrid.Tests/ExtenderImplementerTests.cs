/*
 * Drives the extender the way the viewer does. xUnit makes a new instance of this class for each
 * test, so every test gets a fresh extender and events object. Each test raises SetMouseLocation
 * and reads the first status-strip tool's text. That label shows the grid reading, the chosen
 * datum after a menu click, or "unknown" when a position can't be converted. The second tool is a
 * drop-down whose items switch the datum used for later positions.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;
using Gaia.ExtenderHelper;
using Xunit;

namespace GaiaExtender_NationalGrid.Tests
{
    public class ExtenderImplementerTests
    {
        private readonly List<ToolStripItem> tools;
        private readonly GaiaToExtenderEvents events = new GaiaToExtenderEvents();

        // Joined as the viewer joins it: tools first, then the event handler.
        public ExtenderImplementerTests()
        {
            ExtenderImplementer extender = new ExtenderImplementer();
            tools = extender.GetStatusStripTools();
            extender.GaiaToExtenderEventsHandler = events;
        }

        private string Label { get { return tools[0].Text; } }

        /// <summary>
        /// Casts the second tool, so any test reading Datums throws if that tool is not a
        /// ToolStripDropDownButton.
        /// </summary>
        private ToolStripItemCollection Datums { get { return ((ToolStripDropDownButton)tools[1]).DropDownItems; } }

        [Fact]
        public void Tools_are_the_label_and_a_datum_drop_down_with_NAD27_above_NAD83()
        {
            Assert.Equal(2, tools.Count);
            Assert.IsType<ToolStripStatusLabel>(tools[0]);
            Assert.Equal("USNG", Label);
            Assert.Equal(new[] { "NAD27", "NAD83" }, new[] { Datums[0].Text, Datums[1].Text });
        }

        [Theory]
        [InlineData(-77.0365, 38.8977, "18 S UJ 23394 07396 (NAD 83)")]
        [InlineData(151.2093, -33.8688, "56 H LH 34369 50948 (NAD 83)")]
        [InlineData(-77.3, 38.3, "18 S TH 98879 41604 (NAD 83)")]   // 17'59.99999" carries to 18'00"
        public void Mouse_position_reads_as_USNG(double x, double y, string usng)
        {
            events.RaiseSetMouseLocation(x, y);
            Assert.Equal(usng, Label);
        }

        [Fact]
        public void Seconds_keep_a_decimal_point_under_a_comma_culture()
        {
            CultureInfo culture = CultureInfo.CurrentCulture;
            // German culture uses a comma as its decimal separator, so this shows that seconds
            // such as 51.7 give the same result under it. The finally block puts back the thread's
            // culture so later tests don't inherit it.
            CultureInfo.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                Assert.Equal("18 S UJ 24358 07374 (NAD 83)", new usng.GP2US("N385351.7", "W0770131.4", "83").USNG_VALUE);
                events.RaiseSetMouseLocation(-77.0365, 38.8977);
                Assert.Equal("18 S UJ 23394 07396 (NAD 83)", Label);
            }
            finally
            {
                CultureInfo.CurrentCulture = culture;
            }
        }

        [Fact]
        public void Choosing_a_datum_shows_it_and_the_next_position_is_computed_on_it()
        {
            // Clicking a datum shows its name at once, before any position arrives. The same point
            // then reads 208 m further north on NAD 83 (07396) than on NAD 27 (07188).
            Datums[0].PerformClick();
            Assert.Equal("NAD 27", Label);
            events.RaiseSetMouseLocation(-77.0365, 38.8977);
            Assert.Equal("18 S UJ 23390 07188 (NAD 27)", Label);

            Datums[1].PerformClick();
            Assert.Equal("NAD 83", Label);
            events.RaiseSetMouseLocation(-77.0365, 38.8977);
            Assert.Equal("18 S UJ 23394 07396 (NAD 83)", Label);
        }

        [Fact]
        public void Out_of_range_reads_unknown_and_the_next_good_position_reads_again()
        {
            // Latitude 85 lies north of the grid's bands, so the label reads unknown. The next
            // valid position must still convert, which shows that the failure leaves no lasting
            // state.
            events.RaiseSetMouseLocation(-77, 85);
            Assert.Equal("unknown", Label);
            events.RaiseSetMouseLocation(-77, 39);
            Assert.Equal("18 S UJ 26809 18679 (NAD 83)", Label);
        }
    }
}
