/*
 * Feeds TagHelper.ParseAsciiData hex strings of several card formats and compares the class ID,
 * facility code and tag ID it writes out.
 */
using Selvaro.Mobile.Forms.Helpers;
using Xunit;

namespace Selvaro.Mobile.Tests
{
    public class TagHelperTests
    {
        /// <summary>
        /// Lowercase hex is accepted. The last three rows expect a zero facility code and tag ID,
        /// the short row a zero class too, with no exception.
        /// </summary>
        [Theory]
        [InlineData("1A0580018000", 26, 11, 3)]
        [InlineData("1e058001f800", 30, 11, 63)]
        [InlineData("218501020300", 33, 5, 66051)]
        [InlineData("220000100080", 34, 4096, 262144)]
        [InlineData("230105000040", 35, 65, 262145)]
        [InlineData("250700010020", 37, 7, 4098)]
        [InlineData("3E000000000001F20304", 62, 7, 32637700)]
        [InlineData("E70580018000", 231, 0, 0)]
        [InlineData("010580018000", 1, 0, 0)]
        [InlineData("1A05800180", 0, 0, 0)]
        public void ParseAsciiDataDecodesEachCardFormat(string data, int classId, int facilityCode, int tagId)
        {
            TagHelper.ParseAsciiData(data, out var parsedClassId, out var parsedFacilityCode, out var parsedTagId);

            Assert.Equal((classId, facilityCode, tagId), (parsedClassId, parsedFacilityCode, parsedTagId));
        }
    }
}
