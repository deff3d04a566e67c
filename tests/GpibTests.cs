/*
 * Tests the Gpib helper. AnalyzeResponseFloat reads a leading signed number with an optional
 * exponent and ignores what follows, giving 0 when there is none. ErrorMessage records OpenError
 * when a second Gpib opens a board the first still holds.
 */
using Xunit;

namespace ds8617.Tests
{
    public class GpibTests
    {
        [Fact]
        public void AnalyzeResponseFloatReadsALeadingNumber()
        {
            Assert.Equal(1.5, Gpib.AnalyzeResponseFloat("+1.5"), 9);
            Assert.Equal(-250, Gpib.AnalyzeResponseFloat("-2.5e2V"), 9);
            Assert.Equal(0.001, Gpib.AnalyzeResponseFloat("1.0E-3"), 9);
            Assert.Equal(12.5, Gpib.AnalyzeResponseFloat("1.25E+1"), 9);
            // An e with no digits after it is dropped, so 5e reads as 5; text starting with a
            // letter, or empty text, gives 0.
            Assert.Equal(5, Gpib.AnalyzeResponseFloat("5e"), 9);
            Assert.Equal(0, Gpib.AnalyzeResponseFloat("V1"));
            Assert.Equal(0, Gpib.AnalyzeResponseFloat(""));
        }

        [Fact]
        public void ErrorMessageListsEachFailedStep()
        {
            using (var form = new Form1())
            {
                var control = Form1Tests.Field<AxGPC43044Lib.AxIfxGpibAdv>(form, "axIfxGpibAdv1");
                using (var first = new Gpib(control))
                using (var second = new Gpib(control))
                {
                    Assert.Equal("", first.ErrorMessage);
                    Assert.Matches("^OpenError:-[0-9]+\r\n$", second.ErrorMessage);
                }
            }
        }
    }
}
