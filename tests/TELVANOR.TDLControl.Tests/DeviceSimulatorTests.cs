using mtAnalyzerCom;
using Xunit;
using static mtAnalyzerCom.Proto;

namespace TELVANOR.TDLControl.Tests
{
    public class DeviceSimulatorTests
    {
        [Theory]
        [InlineData(1.1f, true)]
        [InlineData(1.5f, false)]
        public void Diagramm2FlagsSimilarityOfPeakHeights(float simulatedMax, bool similar)
        {
            var args = new Diagramm2EventArgs(new[] { 0.2f, 1.0f }, new[] { 0.1f, simulatedMax }, new TPeakData[0], new TSpecRange(), 7);

            Assert.Equal(similar, args.IsVerySimilar);
            Assert.Equal(similar, args.IsVeriSimilar);
        }
    }
}
