/*
 * Exercises business-layer and device-layer logic with fixed inputs. It covers key validation by
 * user mode, the peak similarity flag and the spectral axis helpers built on Diagramm2EventArgs,
 * and the transmission, absorption and etalon chain on a synthetic signal. It also covers
 * parameter rows and their display strings, firmware version parsing, and the FTP and SSH helpers
 * against addresses with no server behind them. Each test builds its own inputs and shares no
 * state with the others.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using mtAnalyzerCom;
using TELVANOR.TDLControl.BusinessLayer;
using TELVANOR.TDLControl.BusinessLayer.Model;
using TELVANOR.TDLControl.Common;
using TELVANOR.TDLControl.Common.Chart;
using TELVANOR.TDLControl.Common.Enums;
using TELVANOR.TDLControl.DeviceLayer;
using Xunit;
using static mtAnalyzerCom.Proto;

namespace TELVANOR.TDLControl.Tests
{
    public class LayerTests
    {
        /// <summary>
        /// Expert mode must refuse an empty key, a bare eight-digit key and a prefixed key that is
        /// too old, while Default mode accepts any key. In every case the returned mode echoes the
        /// requested one.
        /// </summary>
        [Theory]
        [InlineData("", EnumUserModeTypes.Expert, false)]
        [InlineData("12345678", EnumUserModeTypes.Expert, false)]
        [InlineData("S:5F5E1000", EnumUserModeTypes.Expert, false)] // stamped September 2020
        [InlineData("any", EnumUserModeTypes.Default, true)]
        public void KeyCheckRefusesEmptyMisshapenAndStaleKeys(string key, EnumUserModeTypes mode, bool accepted)
        {
            var result = TDLKeyValidation.ValidateKey(key, mode);

            Assert.Equal(accepted, result.Item1);
            Assert.Equal(mode, result.Item2);
        }

        [Theory]
        [InlineData(1.1f, true)]
        [InlineData(1.5f, false)]
        public void Diagramm2FlagsSimilarityOfPeakHeights(float simulatedMax, bool similar)
        {
            // The measured curve peaks at 1.0 and the simulated one at 1.1 or 1.5; the flag is
            // expected for the closer maximum and not for the farther one, and both similarity
            // properties must agree.
            var args = new Diagramm2EventArgs(new[] { 0.2f, 1.0f }, new[] { 0.1f, simulatedMax }, new TPeakData[0], new TSpecRange(), 7);

            Assert.Equal(similar, args.IsVerySimilar);
            Assert.Equal(similar, args.IsVeriSimilar);
        }

        [Fact]
        public void SpectralAxisHelpersMapPeaksToSamplesAndWaveNumbers()
        {
            var peaks = new[] { new TPeakData { pos_nm = 1002.2f }, new TPeakData { pos_nm = 1500.6f } };
            var args = new Diagramm2EventArgs(new float[1000], new float[1000], peaks, new TSpecRange { intercept = 1000f, slope = 1f }, 1);

            // With intercept 1000 and slope 1, sample i sits at 1000 + i nm. So 1002.2 nm falls at
            // 2.2 and 1500.6 nm at 500.6, which are expected as 2 and 501.
            Assert.Equal(new[] { 2, 501 }, CommonUtils.GetPeakPositionsForMeasurementGraph(args));
            // The raw data graph shifts the same positions by the offset passed in, here 10.
            Assert.Equal(new[] { 12, 511 }, CommonUtils.GetPeakPositionsForRawDataGraph(args, 10));
            Assert.Equal(5.0, CommonUtils.GetWaveNumberPerSample(args), 6); // (1/1000 nm - 1/2000 nm) in 1/cm over 1000 samples
        }

        [Fact]
        public void SignalAnalyzerChainFindsTheEtalonFringe()
        {
            const int count = 64, fringes = 5;
            // A linear ramp 100 + 0.5i times exp(-0.1·cos) with five periods over 64 samples. At i
            // = 0 the cosine is 1, so the expected absorption there is the depth of the exponent,
            // 0.1.
            var raw = new ObservableCollection<DataPoint>(Enumerable.Range(0, count).Select(i =>
                new DataPoint(i, (100 + 0.5 * i) * Math.Exp(-0.1 * Math.Cos(2 * Math.PI * fringes * i / count)))));

            var transmission = CommonUtils.GetTransmissionDataPoints(raw);
            var absorption = CommonUtils.GetAbsorptionDataPoints(transmission);
            var etalon = CommonUtils.GetEtalonCompositionDataPoints(transmission, absorption, 0.05, count, 1.5f);

            Assert.Equal(0.1, absorption[0].Value, 2);
            // The etalon result holds half as many points as there are samples, 32 here.
            Assert.Equal(count / 2, etalon.Count);
            // The strongest point is expected at 5 / (0.05 × 64 × 1.5 × 2) = 5 / 9.6 ≈ 0.520833,
            // from the five fringes built into the signal.
            Assert.Equal(fringes / (0.05 * count * 1.5 * 2), etalon.OrderByDescending(p => p.Value).First().Argument, 9);
        }

        /// <summary>
        /// Integers show as type "1", booleans as "0" and floats as "2" with three decimals. 1.0001
        /// and 1.0002 both read 1.000, and that row is expected not to be listed, while None gives
        /// empty strings and is listed.
        /// </summary>
        [Theory]
        [InlineData(EnumMtTdlParameterName.OffsetmV, 5, 7, "1", "5", "7", true)]
        [InlineData(EnumMtTdlParameterName.PressureManual, false, true, "0", "False", "True", true)]
        [InlineData(EnumMtTdlParameterName.CustomSratio, 1.0001f, 1.0002f, "2", "1.000", "1.000", false)]
        [InlineData(EnumMtTdlParameterName.None, null, null, "", "", "", true)]
        public void ParameterRowShowsDeviceValuesByType(EnumMtTdlParameterName name, object oldValue, object newValue, string type, string shownOld, string shownNew, bool listed)
        {
            var row = MtTdlParameterDataModel.Create(name, oldValue, newValue);

            Assert.Equal((type, shownOld, shownNew, listed), (row.DisplayType, row.DisplayOldValue, row.DisplayNewValue, row.CanShow));
        }

        [Fact]
        public void FactoryCalibrationAnalogOutputValuesHaveFloatRowsListedOnceChanged()
        {
            var rows = MtTdlParameterDataModelCollection.Create().MtTdlParameterCollection;

            foreach (var name in new[] { Constants.Out1OffsetParamName, Constants.Out1SlopeParamName, Constants.Out2OffsetParamName, Constants.Out2SlopeParamName })
            {
                // Single throws unless the collection from Create holds exactly one row for each
                // analog output offset and slope name.
                var row = rows.Single(r => r.Name == name);
                row.OldValue = 1f;
                row.NewValue = 1.25f;
                // Setting OldValue and NewValue after creation must update the display strings:
                // 1.25 as a float shows as 1.250, and the changed row is listed.
                Assert.Equal(("2", "1.250", true), (row.DisplayType, row.DisplayNewValue, row.CanShow));
            }
        }

        [Fact]
        public void FirmwareMinorVersionIsTheSecondPart()
        {
            var deviceInfo = DeviceInfoModel.Create();
            deviceInfo.FirmwareVersion = "7.0.5";

            // From 7.0.5 the minor version must be 0, the second part, not 5.
            Assert.Equal((7, 0), (deviceInfo.FirmwareMajorVersion, deviceInfo.FirmwareMinorVersion));
        }

        [Fact]
        public void FtpAndSshHelpersFailPromptlyWhenNoServerAnswers()
        {
            // The calls run in a task so that the 60-second wait bounds the whole test. Wait
            // returns false on timeout, and an assertion failing inside the task surfaces as an
            // exception from Wait.
            var run = Task.Run(() =>
            {
                // 127.0.0.2: the FTP tests' vsftpd answers on 127.0.0.1 only.
                Assert.ThrowsAny<Exception>(() => FtpHelper.GetSysLog("127.0.0.2"));
                // The SSH helpers are expected to report false rather than throw when they get no
                // working connection.
                Assert.False(SshHelper.ExecuteTDL3BatchFile("127.0.0.1", "in.tar.gz", "out.tdl3", 1));
                Assert.False(SshHelper.SecondaryIPAddressChange("127.0.0.1", "10.0.0.5", "255.255.255.0"));
            });

            Assert.True(run.Wait(TimeSpan.FromSeconds(60)));
        }
    }
}
