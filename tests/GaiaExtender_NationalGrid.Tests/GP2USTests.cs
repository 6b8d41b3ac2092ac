/*
 * Checks that GP2US reports bad input through its ERROR property rather than by throwing. This
 * covers malformed hemisphere-prefixed degree-minute-second text, an unknown datum code, and
 * latitudes outside the grid's bands, where ErrMsg also names the limit.
 */
using usng;
using Xunit;

namespace GaiaExtender_NationalGrid.Tests
{
    public class GP2USTests
    {
        [Theory]
        [InlineData("N3853", "W0770131.4", "83")]       // latitude too short
        [InlineData("X385351.7", "W0770131.4", "83")]   // no hemisphere letter
        [InlineData("N386051.7", "W0770131.4", "83")]   // minutes out of range
        [InlineData("N385351.7", "W077", "83")]         // longitude too short
        [InlineData("N385351.7", "Q0770131.4", "83")]   // no east or west letter
        [InlineData("N385351.7", "W0770131.4", "NAD83")]
        public void Malformed_text_or_an_unknown_datum_sets_ERROR(string lat, string lon, string datum)
        {
            Assert.True(new GP2US(lat, lon, datum).ERROR);
        }

        [Theory]
        [InlineData("N850000", "north of 84")]
        [InlineData("S810000", "south of 80")]
        public void Beyond_the_USNG_bands_sets_ERROR_and_ErrMsg(string lat, string where)
        {
            GP2US gp2us = new GP2US(lat, "W0770000", "83");
            Assert.True(gp2us.ERROR);
            Assert.Contains(where, gp2us.ErrMsg);
        }
    }
}
