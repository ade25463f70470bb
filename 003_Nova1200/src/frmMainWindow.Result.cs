using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace Nova1200
{
    /// <summary>
    /// The main window's result: the TgD or DF result, heat rate and pass/fail of a finished test,
    /// and the curve drawn on a bitmap of the window's own, which is also the picture the results
    /// report shows.
    /// </summary>
    public partial class frmMainWindow
    {
        #region Result

        /// <summary>
        /// Works out the test's result from its points alone, so it also serves a test loaded by
        /// Open, whose TgD lists are not saved. TgD (Linear, Danfoss) is where the baseline and the
        /// steep tangent meet; DF is the D value at DwellTime seconds. Both go to TgDTemperatures,
        /// the report's Results.
        /// </summary>
        private void CalculateResult(clsTest pTest)
        {
            List<clsTestPoint> points = pTest.TestPoints;
            pTest.TgDValues.Clear();
            pTest.TgDValuesPoints.Clear();
            pTest.TgDTemperatures = "";
            pTest.DanfossTangentFound = false;
            pTest.HeatRate = 0;
            if (points.Count > 1 && points[points.Count - 1].MilliSecondsPassed > points[0].MilliSecondsPassed)
            {
                pTest.HeatRate = (points[points.Count - 1].Temperature - points[0].Temperature) / ((points[points.Count - 1].MilliSecondsPassed - points[0].MilliSecondsPassed) / 1000M);
            }

            double[] baseline;
            double[] steep;
            if (pTest.TestMethod == eTestMethod.DF)
            {
                pTest.TgDTemperatures = pTest.GetDValueAtTime(pTest.DwellTime).ToString(Constants.cDValueFormat);
            }
            else if (Tangents(pTest, out baseline, out steep))
            {
                // Each line is D = [0] + [1] * T. Parallel lines give no meeting point.
                double tgd = (baseline[0] - steep[0]) / (steep[1] - baseline[1]);
                if (!double.IsNaN(tgd) && !double.IsInfinity(tgd))
                {
                    pTest.TgDValues.Add(tgd);
                    pTest.TgDValuesPoints.Add(Enumerable.Range(0, points.Count).OrderBy(i => Math.Abs((double)points[i].Temperature - tgd)).First());
                    pTest.TgDTemperatures = tgd.ToString(Constants.cTemperatureFormat);
                    pTest.DanfossTangentFound = pTest.TestMethod == eTestMethod.Danfoss;
                }
            }

            pTest.TestPassed = pTest.TestMethod != eTestMethod.DF && pTest.SetPassFailTemperature && pTest.PassTemperatureRanges != null
                && PassFailGrades(pTest).All(g => g == clsPassFailTemperature.eHighLowPass.Pass);
        }

        /// <summary>
        /// The two TgD tangents as D = [0] + [1] * T: the baseline through the points before D
        /// first reaches HelpLineMin (with UseLowDValueTangent, the level of the lowest of them),
        /// and the least-squares line through the points whose D lies from HelpLineMin (Danfoss:
        /// HelpLineMid) up to HelpLineMax. False when either has fewer than two points.
        /// </summary>
        private bool Tangents(clsTest pTest, out double[] pBaseline, out double[] pSteep)
        {
            List<clsTestPoint> points = pTest.TestPoints;
            int reached = points.FindIndex(p => p.DValue >= pTest.HelpLineMin);
            List<clsTestPoint> before = points.Take(reached < 0 ? points.Count : reached).ToList();
            decimal steepFrom = pTest.TestMethod == eTestMethod.Danfoss ? pTest.HelpLineMid : pTest.HelpLineMin;
            List<clsTestPoint> rising = points.Where(p => p.DValue >= steepFrom && p.DValue <= pTest.HelpLineMax).ToList();
            pBaseline = null;
            pSteep = null;
            if (before.Count < 2 || rising.Count < 2)
            {
                return false;
            }
            pBaseline = this.configuration.UseLowDValueTangent ? new double[] { (double)before.Min(p => p.DValue), 0 } : LeastSquares(before);
            pSteep = LeastSquares(rising);
            return true;
        }

        /// <summary>
        /// The least-squares line of D over temperature through pPoints, as D = [0] + [1] * T.
        /// </summary>
        private static double[] LeastSquares(List<clsTestPoint> pPoints)
        {
            double meanT = pPoints.Average(p => (double)p.Temperature);
            double meanD = pPoints.Average(p => (double)p.DValue);
            double slope = pPoints.Sum(p => ((double)p.Temperature - meanT) * ((double)p.DValue - meanD)) / pPoints.Sum(p => Math.Pow((double)p.Temperature - meanT, 2));
            return new double[] { meanD - slope * meanT, slope };
        }

        /// <summary>
        /// Grades each pass range of pTest by the rule of the results reports' CheckPassFail, on a
        /// copy of TgDValues: a range first claims a value inside it (Pass), then a range left takes
        /// the nearest leftover value, under 999 away, below it (Low) or above it (High); a range
        /// with neither stays NotSet.
        /// </summary>
        private clsPassFailTemperature.eHighLowPass[] PassFailGrades(clsTest pTest)
        {
            List<clsPassFailTemperature> ranges = pTest.PassTemperatureRanges;
            clsPassFailTemperature.eHighLowPass[] grades = new clsPassFailTemperature.eHighLowPass[ranges.Count];
            List<double> values = new List<double>(pTest.TgDValues);
            for (int i = 0; i < ranges.Count; i++)
            {
                int j = values.FindIndex(v => v >= ranges[i].PassTemperatureMin && v <= ranges[i].PassTemperatureMax);
                if (j >= 0)
                {
                    grades[i] = clsPassFailTemperature.eHighLowPass.Pass;
                    values.RemoveAt(j);
                }
            }
            for (int i = 0; i < ranges.Count; i++)
            {
                if (grades[i] != clsPassFailTemperature.eHighLowPass.NotSet)
                {
                    continue;
                }
                double lowestDiff = 999;
                int lowestDiffIndex = -1;
                for (int j = 0; j < values.Count; j++)
                {
                    if (ranges[i].PassTemperatureMin > values[j] && ranges[i].PassTemperatureMin - values[j] < lowestDiff)
                    {
                        lowestDiff = ranges[i].PassTemperatureMin - values[j];
                        lowestDiffIndex = j;
                        grades[i] = clsPassFailTemperature.eHighLowPass.Low;
                    }
                    if (ranges[i].PassTemperatureMax < values[j] && values[j] - ranges[i].PassTemperatureMax < lowestDiff)
                    {
                        lowestDiff = values[j] - ranges[i].PassTemperatureMax;
                        lowestDiffIndex = j;
                        grades[i] = clsPassFailTemperature.eHighLowPass.High;
                    }
                }
                if (lowestDiffIndex >= 0)
                {
                    values.RemoveAt(lowestDiffIndex);
                }
            }
            return grades;
        }

        /// <summary>
        /// The Current Readings group's title for pTest: the plain title when the test sets no
        /// pass/fail temperatures or is DF, else its verdict. As in the A4 report's CheckPassFail,
        /// the first range that is not Pass decides: Missing without a value, and Low or High only
        /// when no range before it passed, else the general failure.
        /// </summary>
        private string PassFailTitle(clsTest pTest)
        {
            if (pTest.TestMethod == eTestMethod.DF || !pTest.SetPassFailTemperature || pTest.PassTemperatureRanges == null)
            {
                return MWText("cMWgrpbxCurrentReadings", Constants.cMWgrpbxCurrentReadings);
            }
            clsPassFailTemperature.eHighLowPass[] grades = PassFailGrades(pTest);
            int first = Array.FindIndex(grades, g => g != clsPassFailTemperature.eHighLowPass.Pass);
            if (first < 0)
            {
                return MWText("cMWgrpbxCurrentReadingsPassed", Constants.cMWgrpbxCurrentReadingsPassed);
            }
            if (grades[first] == clsPassFailTemperature.eHighLowPass.NotSet)
            {
                return MWText("cMWgrpbxCurrentReadingsFailMissing", Constants.cMWgrpbxCurrentReadingsFailMissing);
            }
            if (first > 0)
            {
                return MWText("cMWgrpbxCurrentReadingsFailed", Constants.cMWgrpbxCurrentReadingsFailed);
            }
            if (grades[first] == clsPassFailTemperature.eHighLowPass.Low)
            {
                return MWText("cMWgrpbxCurrentReadingsFailUnder", Constants.cMWgrpbxCurrentReadingsFailUnder);
            }
            return MWText("cMWgrpbxCurrentReadingsFailOver", Constants.cMWgrpbxCurrentReadingsFailOver);
        }

        /// <summary>
        /// Shows the current test's result with its unit, its start and completion times, and
        /// once it is completed its pass/fail as the Current Readings group's title.
        /// </summary>
        private void ShowResult()
        {
            clsTest test = this.currentTest;
            string result = test == null ? "" : test.TgDTemperatures;
            if (test != null && test.TestMethod == eTestMethod.DF)
                this.lblCurrentResults.Text = MWText("cMWlblCurrentResultsDF", Constants.cMWlblCurrentResultsDF) + ": " + result + " " + MWText("cMWlblCurrentResultsDFUnit", Constants.cMWlblCurrentResultsDFUnit);
            else if (test != null && test.TestMethod == eTestMethod.Danfoss)
                this.lblCurrentResults.Text = MWText("cMWlblCurrentResultsDanfoss", Constants.cMWlblCurrentResultsDanfoss) + ": " + result + " " + MWText("cMWlblCurrentResultsDanfossUnit", Constants.cMWlblCurrentResultsDanfossUnit);
            else
                this.lblCurrentResults.Text = MWText("cMWlblCurrentResultsLinear", Constants.cMWlblCurrentResultsLinear) + ": " + result + " " + MWText("cMWlblCurrentResultsLinearUnit", Constants.cMWlblCurrentResultsLinearUnit);
            bool started = test != null && test.StartTime != DateTime.MinValue;
            bool completed = test != null && test.CompletedTime != DateTime.MinValue;
            this.lblStartedDateTime.Text = MWText("cMWlblCurrentStartedDateTime", Constants.cMWlblCurrentStartedDateTime) + ": " + (started ? test.StartTime.ToString(this.configuration.DateTimeFormat) : "");
            this.lblCompletedDateTime.Text = MWText("cMWlblCurrentCompletedDateTime", Constants.cMWlblCurrentCompletedDateTime) + ": " + (completed ? test.CompletedTime.ToString(this.configuration.DateTimeFormat) : "");
            this.grpbxCurrentReadings.Text = completed ? PassFailTitle(test) : MWText("cMWgrpbxCurrentReadings", Constants.cMWgrpbxCurrentReadings);
        }

        #endregion

        #region Curve

        /// <summary>
        /// Draws the current test's points in its curve style's colour: D over temperature, or for
        /// DF over the seconds since the sample went in, from 0 to DwellTime or the last point.
        /// A test with a TgD also gets both tangents across the plot in its tangent style's colour.
        /// </summary>
        private Bitmap CurveBitmap()
        {
            clsTest test = this.currentTest;
            bool df = test != null && test.TestMethod == eTestMethod.DF;
            bool danfoss = test != null && test.TestMethod == eTestMethod.Danfoss;
            Bitmap bitmap = new Bitmap(700, 500);
            using (Graphics graphics = Graphics.FromImage(bitmap))
            {
                graphics.Clear(Color.White);
                Rectangle plot = new Rectangle(70, 20, 610, 430);
                graphics.DrawRectangle(Pens.Black, plot);
                string xTitle = df ? MWText("cMWTAxisXTitleDF", Constants.cMWTAxisXTitleDF) : danfoss ? MWText("cMWTAxisXTitleDanfoss", Constants.cMWTAxisXTitleDanfoss) : MWText("cMWTAxisXTitleLinear", Constants.cMWTAxisXTitleLinear);
                string yTitle = df ? MWText("cMWTAxisYTitleDF", Constants.cMWTAxisYTitleDF) : danfoss ? MWText("cMWTAxisYTitleDanfoss", Constants.cMWTAxisYTitleDanfoss) : MWText("cMWTAxisYTitleLinear", Constants.cMWTAxisYTitleLinear);
                graphics.DrawString(xTitle, this.Font, Brushes.Black, 330, 475);
                graphics.DrawString(yTitle, this.Font, Brushes.Black, 5, 5);
                if (test == null)
                {
                    return bitmap;
                }
                List<clsTestPoint> points = test.TestPoints;
                Func<clsTestPoint, double> x = p => df ? p.MilliSecondsPassed / 1000.0 : (double)p.Temperature;
                double xMin = df ? 0 : Constants.cMinimumTemperature;
                double xMax = Math.Max(df ? test.DwellTime : test.TemperatureMax, points.Count > 0 ? points.Max(x) : 0);
                double dMin = points.Count > 0 ? (double)points.Min(p => p.DValue) : 0;
                double dMax = points.Count > 0 ? (double)points.Max(p => p.DValue) : 0.01;
                if (dMax <= dMin)
                {
                    dMax = dMin + 0.001;
                }
                graphics.DrawString(xMin.ToString(), this.Font, Brushes.Black, plot.Left, plot.Bottom + 3);
                graphics.DrawString(xMax.ToString(), this.Font, Brushes.Black, plot.Right - 25, plot.Bottom + 3);
                graphics.DrawString(dMax.ToString("0.00000"), this.Font, Brushes.Black, 5, plot.Top);
                graphics.DrawString(dMin.ToString("0.00000"), this.Font, Brushes.Black, 5, plot.Bottom - 12);
                Func<double, double, PointF> onPlot = (px, d) => new PointF(
                    plot.Left + (float)((px - xMin) / (xMax - xMin) * plot.Width),
                    plot.Bottom - (float)((d - dMin) / (dMax - dMin) * plot.Height));
                PointF[] line = points.Select(p => onPlot(x(p), (double)p.DValue)).ToArray();
                Color color = test.curveStyle != null ? test.curveStyle.lineColorValue : Color.Blue;
                using (Pen pen = new Pen(color, 2))
                {
                    if (line.Length > 1)
                        graphics.DrawLines(pen, line);
                    else if (line.Length == 1)
                        graphics.DrawEllipse(pen, line[0].X - 2, line[0].Y - 2, 4, 4);
                }
                double[] baseline;
                double[] steep;
                if (!df && test.TgDValues.Count > 0 && Tangents(test, out baseline, out steep))
                {
                    graphics.SetClip(plot);
                    using (Pen pen = new Pen(test.tangentStyle != null ? test.tangentStyle.lineColorValue : Color.Red, 1))
                    {
                        foreach (double[] tangent in new[] { baseline, steep })
                        {
                            graphics.DrawLine(pen, onPlot(xMin, tangent[0] + tangent[1] * xMin), onPlot(xMax, tangent[0] + tangent[1] * xMax));
                        }
                    }
                }
            }
            return bitmap;
        }

        private void DrawCurve()
        {
            Image old = this.pctbxCurve.Image;
            this.pctbxCurve.Image = CurveBitmap();
            if (old != null)
            {
                old.Dispose();
            }
        }

        #endregion
    }
}
