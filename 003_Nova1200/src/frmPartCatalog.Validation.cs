/*
 * Validates the test settings entered on the part catalog form for the selected test method, and
 * reports whether they pass along with a combined message covering every rule that failed. The
 * values are read from the form's numeric up-down controls and checkboxes, and from values such as
 * specifiedTemperatureMinimum. Each failed rule appends one message through addErrorMessage and
 * clears a single result flag. Danfoss checks three help lines, the TgD range, the temperature
 * limit, both guides and pass/fail bands with a pairwise overlap test. DF checks only the TgD
 * order, and Linear checks two help lines, TgD, temperature, guides and bands.
 */
using System.Windows.Forms;
using static Nova1200.Constants;

namespace Nova1200
{
    /// <summary>
    /// Provides the part selection and editing.
    /// </summary>
    public partial class frmPartCatalog : Form
    {
        #region Methods

        /// <summary>
        /// Check the test parameters to see that they satisfy the various criteria set forth by the Nova software.
        /// This routine is called from various buttons associated with different test methods.
        /// </summary>
        /// <param name="pTestMethod">
        /// The particular test method that is being validated.  This tells us what controls are appropriate to test.
        /// </param>
        /// <param name="pStrict">
        /// This indicates whether or not all modules are to be tested.  If the test parameters appear incorrect, then
        /// the messages and corrections associated with that test are reported.  This is optional -- a strict test is
        /// one that will check all parameters.  If it is not strict, then the tests which are unlikely to be invalid
        /// are skipped.  Calling this with "strict" only tests the validity of the test modules and excludes some things
        /// like displaying the guides and such.  It is more for internal consistency purposes -- you want to make sure
        /// that the internally computed parameters are correct.
        /// </param>
        /// <param name="pTemperatureMinimum">
        /// This is the minimum temperature which is set in the "specified temperature parameters" since this is
        /// a very constant and important test item.  It is also validated.
        /// </param>
        /// <param name="pTemperatureMaximum">
        /// A value for the maximum setting in the temperature setting.  It is validated.
        /// </param>
        /// <param name="pTgDMinimum">
        /// A value for the value in the nmupdnTgDValueMinimum box.
        /// </param>
        /// <param name="pTgDMaximum">
        /// A value for the nmupdnTgDValueMaximum box.
        /// </param>
        /// <param name="pHelpLineMinimum">
        /// The value in the nmupdnHelpLineMinimum box.
        /// </param>
        /// <param name="pHelpLineMiddle">
        /// The value assigned to the nmupdnHelpLineMiddle box.
        /// </param>
        /// <param name="pHelpLineMaximum">
        /// The value assigned to the nmupdnHelpLineMaximum box.
        /// </param>
        /// <param name="pErrorMessage">
        /// If there is an error, then this is the error to be written into the return message.  This string is built
        /// up in the subroutine.
        /// </param>
        /// <returns>
        /// A bool indicating that the test modules are valid (or not).
        /// </returns>
        public bool CheckTestParameters(eTestMethod pTestMethod, bool pStrict, decimal pTemperatureMinimum, decimal pTemperatureMaximum, decimal pTgDMinimum, decimal pTgDMaximum, decimal pHelpLineMinimum, decimal pHelpLineMiddle, decimal pHelpLineMaximum, out string pErrorMessage)
        {
            // Every check runs in turn with no early return, so the combined message lists every
            // rule that failed, not just the first. isAllGood is only ever set to false, so a
            // single failure makes the result false.
            bool isAllGood = true;
            // addErrorMessage is given the text so far and the new message, and what it returns
            // replaces testMessage, so messages build up in the order the checks run. Until the
            // first failure this stays empty.
            string testMessage = "";
            // This is the lower temperature bound for the pass/fail band and guide checks. It is
            // parsed from the Text of dmnupdnTemperatureMinimum, while every other bound in this
            // method is read from a control's Value. Text that does not parse, such as the room
            // temperature entry, keeps cMinimumTemperature.
            decimal tMin;
            // TryParse without a format provider follows the current culture, so the decimal
            // separator it accepts depends on the user's regional settings.
            if (!decimal.TryParse(dmnupdnTemperatureMinimum.Text, out tMin))
            {
                // TryParse leaves 0 in tMin when it fails, so this assignment is what replaces
                // that 0 with cMinimumTemperature. After this point tMin does not change, so every
                // band and show guide check in the chosen case uses the same lower bound.
                tMin = cMinimumTemperature;
            }
            // Only one case runs per call, chosen by pTestMethod. pStrict changes only which
            // failures are reported within that case, not which case runs.
            switch (pTestMethod)
            {
                // Danfoss runs its checks in this order: help lines, TgD bounds, temperature
                // limit, the band 1 pre-check, show guide, solvent guide, then the per-band loop.
                // The combined message lists failures in that same order.
                case eTestMethod.Danfoss:
                    // The help lines must rise strictly: Minimum < Middle < Maximum, with equal
                    // values failing. Each pair is tested on its own, so one bad value can add
                    // more than one message. For example, Min 10, Middle 20, Max 5 fails both the
                    // Max/Middle and the Max/Min tests.
                    if (nmupdnHelpLineMaximum.Value <= nmupdnHelpLineMiddle.Value)
                    {
                        // With several help line failures, the Max/Middle message comes first
                        // because it is the first test to run.
                        testMessage = addErrorMessage(testMessage, defErrorHelpLineMaximumGTHelpLineMiddle);
                        isAllGood = false;
                    }
                    // For example, Min 10, Middle 10, Max 20 adds only this message: 20 > 10
                    // passes the test above, and 20 > 10 passes the Max/Min test below.
                    if (nmupdnHelpLineMiddle.Value <= nmupdnHelpLineMinimum.Value)
                    {
                        testMessage = addErrorMessage(testMessage, defErrorHelpLineMiddleGTHelpLineMinimum);
                        isAllGood = false;
                    }
                    // With Min 10, Middle 5, Max 8, the Max/Middle test passes because 8 > 5, but
                    // the Middle/Min test (5 <= 10) and this one (8 <= 10) both fail, giving two
                    // messages.
                    if (nmupdnHelpLineMaximum.Value <= nmupdnHelpLineMinimum.Value)
                    {
                        testMessage = addErrorMessage(testMessage, defErrorHelpLineMaximumGTHelpLineMinimum);
                        isAllGood = false;
                    }
                    // In strict mode the TgD range must strictly enclose the help lines: TgD
                    // maximum above help line maximum, and TgD minimum below help line minimum.
                    // When not strict, these three TgD checks are skipped entirely.
                    if (nmupdnTgDValueMaximum.Value <= nmupdnHelpLineMaximum.Value)
                    {
                        // The comparison runs in every mode, but only strict mode turns it into a
                        // failure. For example, a help line maximum of 50 and a TgD maximum of 50
                        // fail when strict, since equal values are not enough, and pass silently
                        // when not strict.
                        if (pStrict)
                        {
                            testMessage = addErrorMessage(testMessage, defErrorTgDMaximumGTHelpLineMaximum);
                            isAllGood = false;
                        }
                    }
                    // The TgD minimum must be strictly below the help line minimum. A TgD minimum
                    // of 5 with a help line minimum of 5 fails in strict mode, while 4.9 passes.
                    if (nmupdnTgDValueMinimum.Value >= nmupdnHelpLineMinimum.Value)
                    {
                        if (pStrict)
                        {
                            testMessage = addErrorMessage(testMessage, defErrorTgDMinimumLTHelpLineMinimum);
                            isAllGood = false;
                        }
                    }
                    // In the Danfoss case even TgD maximum > TgD minimum is only enforced in
                    // strict mode. The DF and Linear cases enforce it always.
                    if (nmupdnTgDValueMaximum.Value <= nmupdnTgDValueMinimum.Value)
                    {
                        // When not strict, even an inverted TgD range, such as minimum 8 and
                        // maximum 2, adds no message in this case.
                        if (pStrict)
                        {
                            testMessage = addErrorMessage(testMessage, defErrorTgDMaximumGTTgDMinimum);
                            isAllGood = false;
                        }
                    }
                    // The upper temperature limit must be strictly above
                    // specifiedTemperatureMinimum. Equal values fail. In Danfoss this is checked whether or not pStrict is set.
                    if (nmupdnTemperatureMaximum.Value <= specifiedTemperatureMinimum)
                    {
                        // The lower limit here is specifiedTemperatureMinimum, not tMin. The band
                        // and guide checks below use tMin, so the two lower bounds can differ. For
                        // example, with specifiedTemperatureMinimum 20, a maximum of 20 fails here
                        // and 20.5 passes.
                        testMessage = addErrorMessage(testMessage, defErrorTemperatureHighGTTemperatureLow);
                        isAllGood = false;
                    }
                    // With pass/fail enabled, the first band is checked against the temperature
                    // limits here, before the per-band loop. This message is added without a band
                    // number, unlike the loop's messages.
                    if (chkbxSetPassFailTemperature.Checked)
                    {
                        // These are band 1's controls, and they are tested whenever the checkbox
                        // is set, even if nmupdnPassFailRanges is 0 and the loop below visits no
                        // band. When the count is at least 1, the loop tests the same controls
                        // again. In that case one out-of-range band 1 limit adds a message here
                        // and another, with its band number, there.
                        if (nmupdnPassTemperatureMax0.Value > nmupdnTemperatureMaximum.Value)
                        {
                            testMessage = addErrorMessage(testMessage, defErrorSetPassFailTemperatureMax);
                            isAllGood = false;
                        }
                        // The band minimum is compared with the parsed tMin using strict
                        // less-than, so a band that starts exactly at tMin is accepted. With tMin
                        // 25, a minimum of 25 passes and 24.9 fails.
                        if (nmupdnPassTemperatureMin0.Value < tMin)
                        {
                            testMessage = addErrorMessage(testMessage, defErrorSetPassFailTemperatureMin);
                            isAllGood = false;
                        }
                    }
                    // The show guide is tested with inclusive bounds, tMin <= guide <= temperature
                    // maximum. For example, with a maximum of 150, a guide at 150 passes and one
                    // at 150.1 fails.
                    if (chkbxShowGuide.Checked)
                    {
                        // The show guide is compared with nmupdnTemperatureMaximum, the same upper
                        // limit the pass/fail bands use.
                        if (nmupdnShowGuide.Value > nmupdnTemperatureMaximum.Value)
                        {
                            // Guide messages use the message constants directly, with no
                            // string.Format and no band number.
                            testMessage = addErrorMessage(testMessage, defErrorShowGuideTemperatureMax);
                            isAllGood = false;
                        }
                        // If the minimum temperature text did not parse, this bound is
                        // cMinimumTemperature rather than anything the user typed.
                        if (nmupdnShowGuide.Value < tMin)
                        {
                            testMessage = addErrorMessage(testMessage, defErrorShowGuideTemperatureMin);
                            isAllGood = false;
                        }
                    }
                    // The solvent guide must lie strictly inside the TgD range, with both ends
                    // excluded. For example, with TgD 2..8, values 2 and 8 both fail, while 2.1
                    // and 7.9 pass.
                    if (chkbxSetSolventGuide.Checked)
                    {
                        // The solvent guide is compared with the TgD controls, not with the
                        // temperature limits, so its valid range moves whenever the TgD range is
                        // edited.
                        if (nmupdnSolventGuide.Value >= nmupdnTgDValueMaximum.Value)
                        {
                            testMessage = addErrorMessage(testMessage, defErrorSetSolventGuideMax);
                            isAllGood = false;
                        }
                        // If the TgD range is inverted, for example minimum 8 and maximum 2, no
                        // solvent guide value can pass both tests. A value of 5 fails the first
                        // test (5 >= 2) and this one (5 <= 8).
                        if (nmupdnSolventGuide.Value <= nmupdnTgDValueMinimum.Value)
                        {
                            testMessage = addErrorMessage(testMessage, defErrorSetSolventGuideMin);
                            isAllGood = false;
                        }
                    }
                    // The checkbox is tested again here so that the band loop runs after both
                    // guide checks, which keeps the guide messages ahead of the per-band messages.
                    if (chkbxSetPassFailTemperature.Checked)
                    {
                        // minT and maxT hold the current band's limits as whole numbers for the
                        // overlap loop. Their starting value of 0 is replaced when a band's case
                        // runs.
                        int minT = 0;
                        int maxT = 0;
                        // Bands are checked in order, up to the count set in nmupdnPassFailRanges.
                        // Each index has its own pair of Min/Max controls, and only indices 0
                        // through 9 have a case. maxT and minT are overwritten in each case, so
                        // the overlap loop below always uses the band just checked.
                        for (int i = 0; i < (int)nmupdnPassFailRanges.Value; i++)
                        {
                            // The switch turns the numeric index into the matching pair of Min and
                            // Max controls, since each band is held in its own named controls
                            // rather than in a collection.
                            switch (i)
                            {
                                // Index 0 is band 1 in the messages. These are the same controls
                                // that were already tested before the loop.
                                case 0:
                                    // The band limits are cast to int before the overlap loop uses
                                    // them, and the cast truncates toward zero. For example, a
                                    // maximum of 25.7 becomes 25 in the overlap test. The bounds
                                    // checks in this case still use the full decimal Value.
                                    maxT = (int)nmupdnPassTemperatureMax0.Value;
                                    // For positive values, truncating the minimum makes the band
                                    // reach slightly below its real start in the overlap loop.
                                    // Truncating the maximum makes it end slightly below its real
                                    // end. For example, 10.6..20.9 is compared as 10..20.
                                    minT = (int)nmupdnPassTemperatureMin0.Value;
                                    // Each band must fit within the temperature limits, inclusive
                                    // at both ends. A band maximum equal to the temperature
                                    // maximum, or a band minimum equal to tMin, is accepted.
                                    if (nmupdnPassTemperatureMax0.Value > nmupdnTemperatureMaximum.Value)
                                    {
                                        // Band numbers in messages are 1-based (i + 1), matching
                                        // what the operator sees. The message constant is used as
                                        // a format string with the band number as argument {0}.
                                        testMessage = addErrorMessage(testMessage, string.Format(defErrorSetPassFailTemperatureMax, i + 1));
                                        // A failure only clears isAllGood and never returns, so
                                        // the other tests for this band, and the overlap loop,
                                        // still run after this message.
                                        isAllGood = false;
                                    }
                                    // With tMin 25, a band 1 minimum of 24 adds this message and a
                                    // minimum of 25 does not.
                                    if (nmupdnPassTemperatureMin0.Value < tMin)
                                    {
                                        testMessage = addErrorMessage(testMessage, string.Format(defErrorSetPassFailTemperatureMin, i + 1));
                                        isAllGood = false;
                                    }
                                    // A band must have its minimum strictly below its maximum. A
                                    // zero-width band, such as 40..40, fails.
                                    if (nmupdnPassTemperatureMin0.Value >= nmupdnPassTemperatureMax0.Value)
                                    {
                                        // A band 1 entered as 40..30 fails this test and can also
                                        // fail the bounds tests above, so one badly entered band
                                        // can add up to three messages before the overlap loop.
                                        testMessage = addErrorMessage(testMessage, string.Format(defErrorSetPassFailMaxGreater, i + 1));
                                        isAllGood = false;
                                    }
                                    // Leaving the switch sends control to the overlap loop for the
                                    // same i, so each band is compared with the others right after
                                    // its own limits are checked.
                                    break;
                                // Index 1 is band 2 in the messages.
                                case 1:
                                    // Same rules as band 1, applied to the second pair of
                                    // controls. Cases 2 through 9 repeat this pattern for their
                                    // own controls.
                                    maxT = (int)nmupdnPassTemperatureMax1.Value;
                                    // The same truncation applies as for band 1. For example, 30.4
                                    // becomes 30.
                                    minT = (int)nmupdnPassTemperatureMin1.Value;
                                    if (nmupdnPassTemperatureMax1.Value > nmupdnTemperatureMaximum.Value)
                                    {
                                        testMessage = addErrorMessage(testMessage, string.Format(defErrorSetPassFailTemperatureMax, i + 1));
                                        isAllGood = false;
                                    }
                                    if (nmupdnPassTemperatureMin1.Value < tMin)
                                    {
                                        testMessage = addErrorMessage(testMessage, string.Format(defErrorSetPassFailTemperatureMin, i + 1));
                                        isAllGood = false;
                                    }
                                    if (nmupdnPassTemperatureMin1.Value >= nmupdnPassTemperatureMax1.Value)
                                    {
                                        testMessage = addErrorMessage(testMessage, string.Format(defErrorSetPassFailMaxGreater, i + 1));
                                        isAllGood = false;
                                    }
                                    break;
                                // Index 2, band 3. With a temperature maximum of 100, a band 3 of
                                // 90..100 passes the bounds tests, while 90..100.5 fails only the
                                // maximum test.
                                case 2:
                                    maxT = (int)nmupdnPassTemperatureMax2.Value;
                                    minT = (int)nmupdnPassTemperatureMin2.Value;
                                    if (nmupdnPassTemperatureMax2.Value > nmupdnTemperatureMaximum.Value)
                                    {
                                        testMessage = addErrorMessage(testMessage, string.Format(defErrorSetPassFailTemperatureMax, i + 1));
                                        isAllGood = false;
                                    }
                                    if (nmupdnPassTemperatureMin2.Value < tMin)
                                    {
                                        testMessage = addErrorMessage(testMessage, string.Format(defErrorSetPassFailTemperatureMin, i + 1));
                                        isAllGood = false;
                                    }
                                    if (nmupdnPassTemperatureMin2.Value >= nmupdnPassTemperatureMax2.Value)
                                    {
                                        testMessage = addErrorMessage(testMessage, string.Format(defErrorSetPassFailMaxGreater, i + 1));
                                        isAllGood = false;
                                    }
                                    break;
                                // Index 3, band 4. A band of 50..50 fails the
                                // minimum-below-maximum test even though both ends lie inside the
                                // temperature limits.
                                case 3:
                                    maxT = (int)nmupdnPassTemperatureMax3.Value;
                                    minT = (int)nmupdnPassTemperatureMin3.Value;
                                    if (nmupdnPassTemperatureMax3.Value > nmupdnTemperatureMaximum.Value)
                                    {
                                        testMessage = addErrorMessage(testMessage, string.Format(defErrorSetPassFailTemperatureMax, i + 1));
                                        isAllGood = false;
                                    }
                                    if (nmupdnPassTemperatureMin3.Value < tMin)
                                    {
                                        testMessage = addErrorMessage(testMessage, string.Format(defErrorSetPassFailTemperatureMin, i + 1));
                                        isAllGood = false;
                                    }
                                    if (nmupdnPassTemperatureMin3.Value >= nmupdnPassTemperatureMax3.Value)
                                    {
                                        testMessage = addErrorMessage(testMessage, string.Format(defErrorSetPassFailMaxGreater, i + 1));
                                        isAllGood = false;
                                    }
                                    break;
                                // Index 4, band 5. Its messages carry the number 5, which
                                // string.Format receives as i + 1.
                                case 4:
                                    maxT = (int)nmupdnPassTemperatureMax4.Value;
                                    minT = (int)nmupdnPassTemperatureMin4.Value;
                                    if (nmupdnPassTemperatureMax4.Value > nmupdnTemperatureMaximum.Value)
                                    {
                                        testMessage = addErrorMessage(testMessage, string.Format(defErrorSetPassFailTemperatureMax, i + 1));
                                        isAllGood = false;
                                    }
                                    if (nmupdnPassTemperatureMin4.Value < tMin)
                                    {
                                        testMessage = addErrorMessage(testMessage, string.Format(defErrorSetPassFailTemperatureMin, i + 1));
                                        isAllGood = false;
                                    }
                                    if (nmupdnPassTemperatureMin4.Value >= nmupdnPassTemperatureMax4.Value)
                                    {
                                        testMessage = addErrorMessage(testMessage, string.Format(defErrorSetPassFailMaxGreater, i + 1));
                                        isAllGood = false;
                                    }
                                    break;
                                // Index 5, band 6. With tMin 25, a band of 24..30 adds the minimum
                                // message formatted with 6.
                                case 5:
                                    maxT = (int)nmupdnPassTemperatureMax5.Value;
                                    minT = (int)nmupdnPassTemperatureMin5.Value;
                                    if (nmupdnPassTemperatureMax5.Value > nmupdnTemperatureMaximum.Value)
                                    {
                                        testMessage = addErrorMessage(testMessage, string.Format(defErrorSetPassFailTemperatureMax, i + 1));
                                        isAllGood = false;
                                    }
                                    if (nmupdnPassTemperatureMin5.Value < tMin)
                                    {
                                        testMessage = addErrorMessage(testMessage, string.Format(defErrorSetPassFailTemperatureMin, i + 1));
                                        isAllGood = false;
                                    }
                                    if (nmupdnPassTemperatureMin5.Value >= nmupdnPassTemperatureMax5.Value)
                                    {
                                        testMessage = addErrorMessage(testMessage, string.Format(defErrorSetPassFailMaxGreater, i + 1));
                                        isAllGood = false;
                                    }
                                    break;
                                // Index 6, band 7. It is checked only when nmupdnPassFailRanges is
                                // 7 or more.
                                case 6:
                                    maxT = (int)nmupdnPassTemperatureMax6.Value;
                                    minT = (int)nmupdnPassTemperatureMin6.Value;
                                    if (nmupdnPassTemperatureMax6.Value > nmupdnTemperatureMaximum.Value)
                                    {
                                        testMessage = addErrorMessage(testMessage, string.Format(defErrorSetPassFailTemperatureMax, i + 1));
                                        isAllGood = false;
                                    }
                                    if (nmupdnPassTemperatureMin6.Value < tMin)
                                    {
                                        testMessage = addErrorMessage(testMessage, string.Format(defErrorSetPassFailTemperatureMin, i + 1));
                                        isAllGood = false;
                                    }
                                    if (nmupdnPassTemperatureMin6.Value >= nmupdnPassTemperatureMax6.Value)
                                    {
                                        testMessage = addErrorMessage(testMessage, string.Format(defErrorSetPassFailMaxGreater, i + 1));
                                        isAllGood = false;
                                    }
                                    break;
                                // Index 7, band 8. It is checked only when nmupdnPassFailRanges is
                                // 8 or more.
                                case 7:
                                    maxT = (int)nmupdnPassTemperatureMax7.Value;
                                    minT = (int)nmupdnPassTemperatureMin7.Value;
                                    if (nmupdnPassTemperatureMax7.Value > nmupdnTemperatureMaximum.Value)
                                    {
                                        testMessage = addErrorMessage(testMessage, string.Format(defErrorSetPassFailTemperatureMax, i + 1));
                                        isAllGood = false;
                                    }
                                    if (nmupdnPassTemperatureMin7.Value < tMin)
                                    {
                                        testMessage = addErrorMessage(testMessage, string.Format(defErrorSetPassFailTemperatureMin, i + 1));
                                        isAllGood = false;
                                    }
                                    if (nmupdnPassTemperatureMin7.Value >= nmupdnPassTemperatureMax7.Value)
                                    {
                                        testMessage = addErrorMessage(testMessage, string.Format(defErrorSetPassFailMaxGreater, i + 1));
                                        isAllGood = false;
                                    }
                                    break;
                                // Index 8, band 9. Its controls are compared with the same shared
                                // temperature maximum and tMin as every other band.
                                case 8:
                                    maxT = (int)nmupdnPassTemperatureMax8.Value;
                                    minT = (int)nmupdnPassTemperatureMin8.Value;
                                    if (nmupdnPassTemperatureMax8.Value > nmupdnTemperatureMaximum.Value)
                                    {
                                        testMessage = addErrorMessage(testMessage, string.Format(defErrorSetPassFailTemperatureMax, i + 1));
                                        isAllGood = false;
                                    }
                                    if (nmupdnPassTemperatureMin8.Value < tMin)
                                    {
                                        testMessage = addErrorMessage(testMessage, string.Format(defErrorSetPassFailTemperatureMin, i + 1));
                                        isAllGood = false;
                                    }
                                    if (nmupdnPassTemperatureMin8.Value >= nmupdnPassTemperatureMax8.Value)
                                    {
                                        testMessage = addErrorMessage(testMessage, string.Format(defErrorSetPassFailMaxGreater, i + 1));
                                        isAllGood = false;
                                    }
                                    break;
                                // Index 9, band 10, the last index with its own controls in this
                                // switch.
                                case 9:
                                    maxT = (int)nmupdnPassTemperatureMax9.Value;
                                    minT = (int)nmupdnPassTemperatureMin9.Value;
                                    if (nmupdnPassTemperatureMax9.Value > nmupdnTemperatureMaximum.Value)
                                    {
                                        testMessage = addErrorMessage(testMessage, string.Format(defErrorSetPassFailTemperatureMax, i + 1));
                                        isAllGood = false;
                                    }
                                    if (nmupdnPassTemperatureMin9.Value < tMin)
                                    {
                                        testMessage = addErrorMessage(testMessage, string.Format(defErrorSetPassFailTemperatureMin, i + 1));
                                        isAllGood = false;
                                    }
                                    if (nmupdnPassTemperatureMin9.Value >= nmupdnPassTemperatureMax9.Value)
                                    {
                                        testMessage = addErrorMessage(testMessage, string.Format(defErrorSetPassFailMaxGreater, i + 1));
                                        isAllGood = false;
                                    }
                                    break;
                            }
                            // Each band is compared with every other configured band, skipping
                            // itself (ii != i), since a band always overlaps itself. Every pair is
                            // visited once from each side, so one overlapping pair adds messages
                            // under both (i, ii) and (ii, i).
                            for (int ii = 0; ii < nmupdnPassFailRanges.Value; ii++)
                            {
                                // The inner loop compares the int ii directly with the decimal
                                // Value, while the outer loop casts the Value to int first. With a
                                // whole count such as 3, both loops visit indices 0, 1 and 2.
                                if (ii != i)
                                {
                                    // This switch picks band ii's controls. Band i is represented
                                    // by the truncated maxT and minT, while band ii's limits are
                                    // read as full decimals.
                                    switch (ii)
                                    {
                                        case 0:
                                            // Two bands overlap when each one's maximum reaches
                                            // the other's minimum. The ends count as closed, so
                                            // bands that only touch still count as overlapping.
                                            // For example, band 1 = 10..20 and band 2 = 20..30
                                            // fail, because 20 >= 20 and 10 <= 30. Band 1 = 10..19
                                            // and band 2 = 20..30 pass.
                                            if (maxT >= nmupdnPassTemperatureMin0.Value && minT <= nmupdnPassTemperatureMax0.Value)
                                            {
                                                // The overlap messages take two format arguments:
                                                // the band being checked (i + 1) and the band it
                                                // collides with (ii + 1), both 1-based.
                                                testMessage = addErrorMessage(testMessage, string.Format(defErrorSetPassFailRangeMin, i + 1, ii + 1));
                                                // Only band i is truncated. For example, band 1 of
                                                // 10..20.5 becomes 10..20, so against band 2 of
                                                // 20.2..30 the test is 20 >= 20.2. That is false, so
                                                // no overlap is reported, although the decimal
                                                // ranges share 20.2..20.5.
                                                isAllGood = false;
                                            }
                                            // The condition matches the one just above, so every
                                            // overlapping ordered pair adds both the RangeMin and
                                            // the RangeMax message. When bands 1 and 2 overlap,
                                            // the (1, 2) and (2, 1) visits give four messages in
                                            // total.
                                            if (maxT >= nmupdnPassTemperatureMin0.Value && minT <= nmupdnPassTemperatureMax0.Value)
                                            {
                                                testMessage = addErrorMessage(testMessage, string.Format(defErrorSetPassFailRangeMax, i + 1, ii + 1));
                                                isAllGood = false;
                                            }
                                            // The break leaves only the inner switch, so the loop
                                            // goes on to the next ii.
                                            break;
                                        // Band i against band 2's controls. Band 1 of 5..15 and
                                        // band 2 of 15..25 collide here, because 15 >= 15 and 5 <=
                                        // 25.
                                        case 1:
                                            if (maxT >= nmupdnPassTemperatureMin1.Value && minT <= nmupdnPassTemperatureMax1.Value)
                                            {
                                                testMessage = addErrorMessage(testMessage, string.Format(defErrorSetPassFailRangeMin, i + 1, ii + 1));
                                                isAllGood = false;
                                            }
                                            if (maxT >= nmupdnPassTemperatureMin1.Value && minT <= nmupdnPassTemperatureMax1.Value)
                                            {
                                                testMessage = addErrorMessage(testMessage, string.Format(defErrorSetPassFailRangeMax, i + 1, ii + 1));
                                                isAllGood = false;
                                            }
                                            break;
                                        // Against band 3. Band 1 of 5..14 and band 3 of 15..25 do
                                        // not collide, because 14 >= 15 is false.
                                        case 2:
                                            if (maxT >= nmupdnPassTemperatureMin2.Value && minT <= nmupdnPassTemperatureMax2.Value)
                                            {
                                                testMessage = addErrorMessage(testMessage, string.Format(defErrorSetPassFailRangeMin, i + 1, ii + 1));
                                                isAllGood = false;
                                            }
                                            if (maxT >= nmupdnPassTemperatureMin2.Value && minT <= nmupdnPassTemperatureMax2.Value)
                                            {
                                                testMessage = addErrorMessage(testMessage, string.Format(defErrorSetPassFailRangeMax, i + 1, ii + 1));
                                                isAllGood = false;
                                            }
                                            break;
                                        // Against band 4. A band lying wholly above, such as band
                                        // 1 of 40..50 with band 4 of 10..20, passes because 40 <=
                                        // 20 is false.
                                        case 3:
                                            if (maxT >= nmupdnPassTemperatureMin3.Value && minT <= nmupdnPassTemperatureMax3.Value)
                                            {
                                                testMessage = addErrorMessage(testMessage, string.Format(defErrorSetPassFailRangeMin, i + 1, ii + 1));
                                                isAllGood = false;
                                            }
                                            if (maxT >= nmupdnPassTemperatureMin3.Value && minT <= nmupdnPassTemperatureMax3.Value)
                                            {
                                                testMessage = addErrorMessage(testMessage, string.Format(defErrorSetPassFailRangeMax, i + 1, ii + 1));
                                                isAllGood = false;
                                            }
                                            break;
                                        // Against band 5. A band nested inside another, such as
                                        // 12..14 within 10..20, counts as overlapping, because 14
                                        // >= 10 and 12 <= 20.
                                        case 4:
                                            if (maxT >= nmupdnPassTemperatureMin4.Value && minT <= nmupdnPassTemperatureMax4.Value)
                                            {
                                                testMessage = addErrorMessage(testMessage, string.Format(defErrorSetPassFailRangeMin, i + 1, ii + 1));
                                                isAllGood = false;
                                            }
                                            if (maxT >= nmupdnPassTemperatureMin4.Value && minT <= nmupdnPassTemperatureMax4.Value)
                                            {
                                                testMessage = addErrorMessage(testMessage, string.Format(defErrorSetPassFailRangeMax, i + 1, ii + 1));
                                                isAllGood = false;
                                            }
                                            break;
                                        // Against band 6. Indices at or beyond the configured
                                        // count are never visited, since ii stops below
                                        // nmupdnPassFailRanges, so the controls of unused bands
                                        // cannot add an overlap message.
                                        case 5:
                                            if (maxT >= nmupdnPassTemperatureMin5.Value && minT <= nmupdnPassTemperatureMax5.Value)
                                            {
                                                testMessage = addErrorMessage(testMessage, string.Format(defErrorSetPassFailRangeMin, i + 1, ii + 1));
                                                isAllGood = false;
                                            }
                                            if (maxT >= nmupdnPassTemperatureMin5.Value && minT <= nmupdnPassTemperatureMax5.Value)
                                            {
                                                testMessage = addErrorMessage(testMessage, string.Format(defErrorSetPassFailRangeMax, i + 1, ii + 1));
                                                isAllGood = false;
                                            }
                                            break;
                                        case 6:
                                            if (maxT >= nmupdnPassTemperatureMin6.Value && minT <= nmupdnPassTemperatureMax6.Value)
                                            {
                                                testMessage = addErrorMessage(testMessage, string.Format(defErrorSetPassFailRangeMin, i + 1, ii + 1));
                                                isAllGood = false;
                                            }
                                            if (maxT >= nmupdnPassTemperatureMin6.Value && minT <= nmupdnPassTemperatureMax6.Value)
                                            {
                                                testMessage = addErrorMessage(testMessage, string.Format(defErrorSetPassFailRangeMax, i + 1, ii + 1));
                                                isAllGood = false;
                                            }
                                            break;
                                        case 7:
                                            if (maxT >= nmupdnPassTemperatureMin7.Value && minT <= nmupdnPassTemperatureMax7.Value)
                                            {
                                                testMessage = addErrorMessage(testMessage, string.Format(defErrorSetPassFailRangeMin, i + 1, ii + 1));
                                                isAllGood = false;
                                            }
                                            if (maxT >= nmupdnPassTemperatureMin7.Value && minT <= nmupdnPassTemperatureMax7.Value)
                                            {
                                                testMessage = addErrorMessage(testMessage, string.Format(defErrorSetPassFailRangeMax, i + 1, ii + 1));
                                                isAllGood = false;
                                            }
                                            break;
                                        case 8:
                                            if (maxT >= nmupdnPassTemperatureMin8.Value && minT <= nmupdnPassTemperatureMax8.Value)
                                            {
                                                testMessage = addErrorMessage(testMessage, string.Format(defErrorSetPassFailRangeMin, i + 1, ii + 1));
                                                isAllGood = false;
                                            }
                                            if (maxT >= nmupdnPassTemperatureMin8.Value && minT <= nmupdnPassTemperatureMax8.Value)
                                            {
                                                testMessage = addErrorMessage(testMessage, string.Format(defErrorSetPassFailRangeMax, i + 1, ii + 1));
                                                isAllGood = false;
                                            }
                                            break;
                                        // Against band 10, the last index handled by this switch.
                                        case 9:
                                            if (maxT >= nmupdnPassTemperatureMin9.Value && minT <= nmupdnPassTemperatureMax9.Value)
                                            {
                                                testMessage = addErrorMessage(testMessage, string.Format(defErrorSetPassFailRangeMin, i + 1, ii + 1));
                                                isAllGood = false;
                                            }
                                            if (maxT >= nmupdnPassTemperatureMin9.Value && minT <= nmupdnPassTemperatureMax9.Value)
                                            {
                                                testMessage = addErrorMessage(testMessage, string.Format(defErrorSetPassFailRangeMax, i + 1, ii + 1));
                                                isAllGood = false;
                                            }
                                            break;
                                    }
                                }
                            }
                        }
                    }
                    // This ends the Danfoss checks. Only eTestMethod.Danfoss tests the middle help
                    // line.
                    break;
                // DF only requires the TgD range to be strictly increasing. No help line, guide,
                // temperature or pass/fail band is checked for this method, whatever pStrict is.
                case eTestMethod.DF:
                    // A TgD minimum of 3 and maximum of 3 fails here, since equal values are not
                    // accepted, while 3 and 3.1 pass. pStrict has no effect in this case.
                    if (nmupdnTgDValueMaximum.Value <= nmupdnTgDValueMinimum.Value)
                    {
                        testMessage = addErrorMessage(testMessage, defErrorTgDMaximumGTTgDMinimum);
                        // This is the only message the DF case can add.
                        isAllGood = false;
                    }
                    // The break ends the DF checks, and the method returns whatever this single
                    // test produced.
                    break;
                // Linear uses only the outer help lines, with no Middle, and they must be strictly
                // increasing. The help line and TgD ordering rules otherwise match Danfoss.
                case eTestMethod.Linear:
                    // nmupdnHelpLineMiddle is never read in this case, so any value there is
                    // accepted. For example, Min 10 and Max 10 fail, while Min 10 and Max 11 pass.
                    if (nmupdnHelpLineMaximum.Value <= nmupdnHelpLineMinimum.Value)
                    {
                        testMessage = addErrorMessage(testMessage, defErrorHelpLineMaximumGTHelpLineMinimum);
                        isAllGood = false;
                    }
                    // As in Danfoss, the TgD range has to enclose the help lines only in strict
                    // mode.
                    if (nmupdnTgDValueMaximum.Value <= nmupdnHelpLineMaximum.Value)
                    {
                        // A help line maximum of 50 and a TgD maximum of 50 fail here only when
                        // pStrict is set.
                        if (pStrict)
                        {
                            testMessage = addErrorMessage(testMessage, defErrorTgDMaximumGTHelpLineMaximum);
                            isAllGood = false;
                        }
                    }
                    // A TgD minimum of 5 and a help line minimum of 5 fail here only in strict
                    // mode. Without it, the result of the comparison is ignored.
                    if (nmupdnTgDValueMinimum.Value >= nmupdnHelpLineMinimum.Value)
                    {
                        if (pStrict)
                        {
                            testMessage = addErrorMessage(testMessage, defErrorTgDMinimumLTHelpLineMinimum);
                            isAllGood = false;
                        }
                    }
                    // Unlike Danfoss, Linear enforces TgD maximum > TgD minimum whether or not
                    // pStrict is set.
                    if (nmupdnTgDValueMaximum.Value <= nmupdnTgDValueMinimum.Value)
                    {
                        // For example, a TgD minimum of 8 and maximum of 2 adds this message in
                        // every mode, whereas Danfoss reports it only when strict.
                        testMessage = addErrorMessage(testMessage, defErrorTgDMaximumGTTgDMinimum);
                        isAllGood = false;
                    }
                    // Unlike Danfoss, Linear checks the upper temperature limit against
                    // specifiedTemperatureMinimum only in strict mode.
                    if (nmupdnTemperatureMaximum.Value <= specifiedTemperatureMinimum)
                    {
                        // When not strict, a temperature maximum equal to or below
                        // specifiedTemperatureMinimum passes silently. The band and guide checks
                        // later still measure against nmupdnTemperatureMaximum.
                        if (pStrict)
                        {
                            testMessage = addErrorMessage(testMessage, defErrorTemperatureHighGTTemperatureLow);
                            isAllGood = false;
                        }
                    }
                    // The solvent guide must lie strictly between the TgD limits, the same rule as
                    // in Danfoss.
                    if (chkbxSetSolventGuide.Checked)
                    {
                        // With TgD 2..8, a solvent guide of 8 fails here and one of 7.9 passes.
                        if (nmupdnSolventGuide.Value >= nmupdnTgDValueMaximum.Value)
                        {
                            testMessage = addErrorMessage(testMessage, defErrorSetSolventGuideMax);
                            isAllGood = false;
                        }
                        // With TgD 2..8, a solvent guide of 2 fails here and one of 2.1 passes.
                        if (nmupdnSolventGuide.Value <= nmupdnTgDValueMinimum.Value)
                        {
                            testMessage = addErrorMessage(testMessage, defErrorSetSolventGuideMin);
                            isAllGood = false;
                        }
                    }
                    // Linear has no separate first-band check before the loop, so each band's
                    // limit messages appear only once, with their band number.
                    if (chkbxSetPassFailTemperature.Checked)
                    {
                        // minT and maxT start at 0 and are replaced by the current band's
                        // truncated limits once its case runs.
                        int minT = 0;
                        int maxT = 0;
                        // The per-band rules match Danfoss: the band lies within tMin and the
                        // temperature maximum inclusive, and the band minimum is strictly below
                        // its maximum.
                        for (int i = 0; i < (int)nmupdnPassFailRanges.Value; i++)
                        {
                            // The index-to-controls mapping matches Danfoss. Index n uses the
                            // controls ending in n and is reported as band n + 1.
                            switch (i)
                            {
                                case 0:
                                    // The int cast truncates here too, so the overlap test below
                                    // works on whole-degree values.
                                    maxT = (int)nmupdnPassTemperatureMax0.Value;
                                    // With tMin 25 and a temperature maximum of 100, a band 1 of
                                    // 25..100 passes all three tests here.
                                    minT = (int)nmupdnPassTemperatureMin0.Value;
                                    if (nmupdnPassTemperatureMax0.Value > nmupdnTemperatureMaximum.Value)
                                    {
                                        testMessage = addErrorMessage(testMessage, string.Format(defErrorSetPassFailTemperatureMax, i + 1));
                                        isAllGood = false;
                                    }
                                    if (nmupdnPassTemperatureMin0.Value < tMin)
                                    {
                                        testMessage = addErrorMessage(testMessage, string.Format(defErrorSetPassFailTemperatureMin, i + 1));
                                        isAllGood = false;
                                    }
                                    if (nmupdnPassTemperatureMin0.Value >= nmupdnPassTemperatureMax0.Value)
                                    {
                                        testMessage = addErrorMessage(testMessage, string.Format(defErrorSetPassFailMaxGreater, i + 1));
                                        isAllGood = false;
                                    }
                                    // Control then passes to the overlap loop for band 1 before
                                    // band 2's limits are read.
                                    break;
                                // Index 1, band 2.
                                case 1:
                                    maxT = (int)nmupdnPassTemperatureMax1.Value;
                                    minT = (int)nmupdnPassTemperatureMin1.Value;
                                    if (nmupdnPassTemperatureMax1.Value > nmupdnTemperatureMaximum.Value)
                                    {
                                        testMessage = addErrorMessage(testMessage, string.Format(defErrorSetPassFailTemperatureMax, i + 1));
                                        isAllGood = false;
                                    }
                                    if (nmupdnPassTemperatureMin1.Value < tMin)
                                    {
                                        testMessage = addErrorMessage(testMessage, string.Format(defErrorSetPassFailTemperatureMin, i + 1));
                                        isAllGood = false;
                                    }
                                    if (nmupdnPassTemperatureMin1.Value >= nmupdnPassTemperatureMax1.Value)
                                    {
                                        testMessage = addErrorMessage(testMessage, string.Format(defErrorSetPassFailMaxGreater, i + 1));
                                        isAllGood = false;
                                    }
                                    break;
                                // Index 2, band 3. A band of 60..59.5 fails the
                                // minimum-below-maximum test.
                                case 2:
                                    maxT = (int)nmupdnPassTemperatureMax2.Value;
                                    minT = (int)nmupdnPassTemperatureMin2.Value;
                                    if (nmupdnPassTemperatureMax2.Value > nmupdnTemperatureMaximum.Value)
                                    {
                                        testMessage = addErrorMessage(testMessage, string.Format(defErrorSetPassFailTemperatureMax, i + 1));
                                        isAllGood = false;
                                    }
                                    if (nmupdnPassTemperatureMin2.Value < tMin)
                                    {
                                        testMessage = addErrorMessage(testMessage, string.Format(defErrorSetPassFailTemperatureMin, i + 1));
                                        isAllGood = false;
                                    }
                                    if (nmupdnPassTemperatureMin2.Value >= nmupdnPassTemperatureMax2.Value)
                                    {
                                        testMessage = addErrorMessage(testMessage, string.Format(defErrorSetPassFailMaxGreater, i + 1));
                                        isAllGood = false;
                                    }
                                    break;
                                // Index 3, band 4. It is checked only when nmupdnPassFailRanges is
                                // 4 or more.
                                case 3:
                                    maxT = (int)nmupdnPassTemperatureMax3.Value;
                                    minT = (int)nmupdnPassTemperatureMin3.Value;
                                    if (nmupdnPassTemperatureMax3.Value > nmupdnTemperatureMaximum.Value)
                                    {
                                        testMessage = addErrorMessage(testMessage, string.Format(defErrorSetPassFailTemperatureMax, i + 1));
                                        isAllGood = false;
                                    }
                                    if (nmupdnPassTemperatureMin3.Value < tMin)
                                    {
                                        testMessage = addErrorMessage(testMessage, string.Format(defErrorSetPassFailTemperatureMin, i + 1));
                                        isAllGood = false;
                                    }
                                    if (nmupdnPassTemperatureMin3.Value >= nmupdnPassTemperatureMax3.Value)
                                    {
                                        testMessage = addErrorMessage(testMessage, string.Format(defErrorSetPassFailMaxGreater, i + 1));
                                        isAllGood = false;
                                    }
                                    break;
                                // Index 4, band 5.
                                case 4:
                                    maxT = (int)nmupdnPassTemperatureMax4.Value;
                                    minT = (int)nmupdnPassTemperatureMin4.Value;
                                    if (nmupdnPassTemperatureMax4.Value > nmupdnTemperatureMaximum.Value)
                                    {
                                        testMessage = addErrorMessage(testMessage, string.Format(defErrorSetPassFailTemperatureMax, i + 1));
                                        isAllGood = false;
                                    }
                                    if (nmupdnPassTemperatureMin4.Value < tMin)
                                    {
                                        testMessage = addErrorMessage(testMessage, string.Format(defErrorSetPassFailTemperatureMin, i + 1));
                                        isAllGood = false;
                                    }
                                    if (nmupdnPassTemperatureMin4.Value >= nmupdnPassTemperatureMax4.Value)
                                    {
                                        testMessage = addErrorMessage(testMessage, string.Format(defErrorSetPassFailMaxGreater, i + 1));
                                        isAllGood = false;
                                    }
                                    break;
                                case 5:
                                    maxT = (int)nmupdnPassTemperatureMax5.Value;
                                    minT = (int)nmupdnPassTemperatureMin5.Value;
                                    if (nmupdnPassTemperatureMax5.Value > nmupdnTemperatureMaximum.Value)
                                    {
                                        testMessage = addErrorMessage(testMessage, string.Format(defErrorSetPassFailTemperatureMax, i + 1));
                                        isAllGood = false;
                                    }
                                    if (nmupdnPassTemperatureMin5.Value < tMin)
                                    {
                                        testMessage = addErrorMessage(testMessage, string.Format(defErrorSetPassFailTemperatureMin, i + 1));
                                        isAllGood = false;
                                    }
                                    if (nmupdnPassTemperatureMin5.Value >= nmupdnPassTemperatureMax5.Value)
                                    {
                                        testMessage = addErrorMessage(testMessage, string.Format(defErrorSetPassFailMaxGreater, i + 1));
                                        isAllGood = false;
                                    }
                                    break;
                                case 6:
                                    maxT = (int)nmupdnPassTemperatureMax6.Value;
                                    minT = (int)nmupdnPassTemperatureMin6.Value;
                                    if (nmupdnPassTemperatureMax6.Value > nmupdnTemperatureMaximum.Value)
                                    {
                                        testMessage = addErrorMessage(testMessage, string.Format(defErrorSetPassFailTemperatureMax, i + 1));
                                        isAllGood = false;
                                    }
                                    if (nmupdnPassTemperatureMin6.Value < tMin)
                                    {
                                        testMessage = addErrorMessage(testMessage, string.Format(defErrorSetPassFailTemperatureMin, i + 1));
                                        isAllGood = false;
                                    }
                                    if (nmupdnPassTemperatureMin6.Value >= nmupdnPassTemperatureMax6.Value)
                                    {
                                        testMessage = addErrorMessage(testMessage, string.Format(defErrorSetPassFailMaxGreater, i + 1));
                                        isAllGood = false;
                                    }
                                    break;
                                case 7:
                                    maxT = (int)nmupdnPassTemperatureMax7.Value;
                                    minT = (int)nmupdnPassTemperatureMin7.Value;
                                    if (nmupdnPassTemperatureMax7.Value > nmupdnTemperatureMaximum.Value)
                                    {
                                        testMessage = addErrorMessage(testMessage, string.Format(defErrorSetPassFailTemperatureMax, i + 1));
                                        isAllGood = false;
                                    }
                                    if (nmupdnPassTemperatureMin7.Value < tMin)
                                    {
                                        testMessage = addErrorMessage(testMessage, string.Format(defErrorSetPassFailTemperatureMin, i + 1));
                                        isAllGood = false;
                                    }
                                    if (nmupdnPassTemperatureMin7.Value >= nmupdnPassTemperatureMax7.Value)
                                    {
                                        testMessage = addErrorMessage(testMessage, string.Format(defErrorSetPassFailMaxGreater, i + 1));
                                        isAllGood = false;
                                    }
                                    break;
                                case 8:
                                    maxT = (int)nmupdnPassTemperatureMax8.Value;
                                    minT = (int)nmupdnPassTemperatureMin8.Value;
                                    if (nmupdnPassTemperatureMax8.Value > nmupdnTemperatureMaximum.Value)
                                    {
                                        testMessage = addErrorMessage(testMessage, string.Format(defErrorSetPassFailTemperatureMax, i + 1));
                                        isAllGood = false;
                                    }
                                    if (nmupdnPassTemperatureMin8.Value < tMin)
                                    {
                                        testMessage = addErrorMessage(testMessage, string.Format(defErrorSetPassFailTemperatureMin, i + 1));
                                        isAllGood = false;
                                    }
                                    if (nmupdnPassTemperatureMin8.Value >= nmupdnPassTemperatureMax8.Value)
                                    {
                                        testMessage = addErrorMessage(testMessage, string.Format(defErrorSetPassFailMaxGreater, i + 1));
                                        isAllGood = false;
                                    }
                                    break;
                                // Index 9, band 10.
                                case 9:
                                    maxT = (int)nmupdnPassTemperatureMax9.Value;
                                    minT = (int)nmupdnPassTemperatureMin9.Value;
                                    if (nmupdnPassTemperatureMax9.Value > nmupdnTemperatureMaximum.Value)
                                    {
                                        testMessage = addErrorMessage(testMessage, string.Format(defErrorSetPassFailTemperatureMax, i + 1));
                                        isAllGood = false;
                                    }
                                    if (nmupdnPassTemperatureMin9.Value < tMin)
                                    {
                                        testMessage = addErrorMessage(testMessage, string.Format(defErrorSetPassFailTemperatureMin, i + 1));
                                        isAllGood = false;
                                    }
                                    if (nmupdnPassTemperatureMin9.Value >= nmupdnPassTemperatureMax9.Value)
                                    {
                                        testMessage = addErrorMessage(testMessage, string.Format(defErrorSetPassFailMaxGreater, i + 1));
                                        isAllGood = false;
                                    }
                                    break;
                            }
                            // This is the same pairwise closed-interval overlap test as in
                            // Danfoss. Touching bands fail, and each pair is reported from both
                            // sides.
                            for (int ii = 0; ii < nmupdnPassFailRanges.Value; ii++)
                            {
                                // Each band is compared with the others right after its own limits
                                // are checked. The inner loop covers all configured bands,
                                // including those the outer loop has not yet range-checked.
                                if (ii != i)
                                {
                                    // As in Danfoss, band ii's limits are read as full decimals,
                                    // while band i uses the truncated minT and maxT.
                                    switch (ii)
                                    {
                                        case 0:
                                            // For example, band limits of 30.9 and 31.2 truncate
                                            // to 30 and 31, and the overlap is judged on those
                                            // whole values.
                                            if (maxT >= nmupdnPassTemperatureMin0.Value && minT <= nmupdnPassTemperatureMax0.Value)
                                            {
                                                // Band 2 of 20..30 against band 1 of 25..35 adds
                                                // messages numbered (2, 1) here, and the earlier
                                                // visit with i = 0 adds (1, 2).
                                                testMessage = addErrorMessage(testMessage, string.Format(defErrorSetPassFailRangeMin, i + 1, ii + 1));
                                                isAllGood = false;
                                            }
                                            // This uses the same condition as the test above, so
                                            // this message always comes with the previous one.
                                            if (maxT >= nmupdnPassTemperatureMin0.Value && minT <= nmupdnPassTemperatureMax0.Value)
                                            {
                                                testMessage = addErrorMessage(testMessage, string.Format(defErrorSetPassFailRangeMax, i + 1, ii + 1));
                                                isAllGood = false;
                                            }
                                            break;
                                        // Against band 2. Bands of 0..9 and 10..19 do not collide,
                                        // because 9 >= 10 is false.
                                        case 1:
                                            if (maxT >= nmupdnPassTemperatureMin1.Value && minT <= nmupdnPassTemperatureMax1.Value)
                                            {
                                                testMessage = addErrorMessage(testMessage, string.Format(defErrorSetPassFailRangeMin, i + 1, ii + 1));
                                                isAllGood = false;
                                            }
                                            if (maxT >= nmupdnPassTemperatureMin1.Value && minT <= nmupdnPassTemperatureMax1.Value)
                                            {
                                                testMessage = addErrorMessage(testMessage, string.Format(defErrorSetPassFailRangeMax, i + 1, ii + 1));
                                                isAllGood = false;
                                            }
                                            break;
                                        case 2:
                                            if (maxT >= nmupdnPassTemperatureMin2.Value && minT <= nmupdnPassTemperatureMax2.Value)
                                            {
                                                testMessage = addErrorMessage(testMessage, string.Format(defErrorSetPassFailRangeMin, i + 1, ii + 1));
                                                isAllGood = false;
                                            }
                                            if (maxT >= nmupdnPassTemperatureMin2.Value && minT <= nmupdnPassTemperatureMax2.Value)
                                            {
                                                testMessage = addErrorMessage(testMessage, string.Format(defErrorSetPassFailRangeMax, i + 1, ii + 1));
                                                isAllGood = false;
                                            }
                                            break;
                                        case 3:
                                            if (maxT >= nmupdnPassTemperatureMin3.Value && minT <= nmupdnPassTemperatureMax3.Value)
                                            {
                                                testMessage = addErrorMessage(testMessage, string.Format(defErrorSetPassFailRangeMin, i + 1, ii + 1));
                                                isAllGood = false;
                                            }
                                            if (maxT >= nmupdnPassTemperatureMin3.Value && minT <= nmupdnPassTemperatureMax3.Value)
                                            {
                                                testMessage = addErrorMessage(testMessage, string.Format(defErrorSetPassFailRangeMax, i + 1, ii + 1));
                                                isAllGood = false;
                                            }
                                            break;
                                        case 4:
                                            if (maxT >= nmupdnPassTemperatureMin4.Value && minT <= nmupdnPassTemperatureMax4.Value)
                                            {
                                                testMessage = addErrorMessage(testMessage, string.Format(defErrorSetPassFailRangeMin, i + 1, ii + 1));
                                                isAllGood = false;
                                            }
                                            if (maxT >= nmupdnPassTemperatureMin4.Value && minT <= nmupdnPassTemperatureMax4.Value)
                                            {
                                                testMessage = addErrorMessage(testMessage, string.Format(defErrorSetPassFailRangeMax, i + 1, ii + 1));
                                                isAllGood = false;
                                            }
                                            break;
                                        case 5:
                                            if (maxT >= nmupdnPassTemperatureMin5.Value && minT <= nmupdnPassTemperatureMax5.Value)
                                            {
                                                testMessage = addErrorMessage(testMessage, string.Format(defErrorSetPassFailRangeMin, i + 1, ii + 1));
                                                isAllGood = false;
                                            }
                                            if (maxT >= nmupdnPassTemperatureMin5.Value && minT <= nmupdnPassTemperatureMax5.Value)
                                            {
                                                testMessage = addErrorMessage(testMessage, string.Format(defErrorSetPassFailRangeMax, i + 1, ii + 1));
                                                isAllGood = false;
                                            }
                                            break;
                                        case 6:
                                            if (maxT >= nmupdnPassTemperatureMin6.Value && minT <= nmupdnPassTemperatureMax6.Value)
                                            {
                                                testMessage = addErrorMessage(testMessage, string.Format(defErrorSetPassFailRangeMin, i + 1, ii + 1));
                                                isAllGood = false;
                                            }
                                            if (maxT >= nmupdnPassTemperatureMin6.Value && minT <= nmupdnPassTemperatureMax6.Value)
                                            {
                                                testMessage = addErrorMessage(testMessage, string.Format(defErrorSetPassFailRangeMax, i + 1, ii + 1));
                                                isAllGood = false;
                                            }
                                            break;
                                        case 7:
                                            if (maxT >= nmupdnPassTemperatureMin7.Value && minT <= nmupdnPassTemperatureMax7.Value)
                                            {
                                                testMessage = addErrorMessage(testMessage, string.Format(defErrorSetPassFailRangeMin, i + 1, ii + 1));
                                                isAllGood = false;
                                            }
                                            if (maxT >= nmupdnPassTemperatureMin7.Value && minT <= nmupdnPassTemperatureMax7.Value)
                                            {
                                                testMessage = addErrorMessage(testMessage, string.Format(defErrorSetPassFailRangeMax, i + 1, ii + 1));
                                                isAllGood = false;
                                            }
                                            break;
                                        case 8:
                                            if (maxT >= nmupdnPassTemperatureMin8.Value && minT <= nmupdnPassTemperatureMax8.Value)
                                            {
                                                testMessage = addErrorMessage(testMessage, string.Format(defErrorSetPassFailRangeMin, i + 1, ii + 1));
                                                isAllGood = false;
                                            }
                                            if (maxT >= nmupdnPassTemperatureMin8.Value && minT <= nmupdnPassTemperatureMax8.Value)
                                            {
                                                testMessage = addErrorMessage(testMessage, string.Format(defErrorSetPassFailRangeMax, i + 1, ii + 1));
                                                isAllGood = false;
                                            }
                                            break;
                                        // Against band 10, the last index handled by this switch.
                                        case 9:
                                            if (maxT >= nmupdnPassTemperatureMin9.Value && minT <= nmupdnPassTemperatureMax9.Value)
                                            {
                                                testMessage = addErrorMessage(testMessage, string.Format(defErrorSetPassFailRangeMin, i + 1, ii + 1));
                                                isAllGood = false;
                                            }
                                            if (maxT >= nmupdnPassTemperatureMin9.Value && minT <= nmupdnPassTemperatureMax9.Value)
                                            {
                                                testMessage = addErrorMessage(testMessage, string.Format(defErrorSetPassFailRangeMax, i + 1, ii + 1));
                                                isAllGood = false;
                                            }
                                            break;
                                    }
                                }
                            }
                        }
                    }
                    // In Linear the show guide is checked after the pass/fail bands, so its
                    // messages come after the band messages in the combined text. In Danfoss they
                    // come before.
                    if (chkbxShowGuide.Checked)
                    {
                        // A guide exactly at the temperature maximum passes, and one a tenth of a
                        // degree above it fails.
                        if (nmupdnShowGuide.Value > nmupdnTemperatureMaximum.Value)
                        {
                            testMessage = addErrorMessage(testMessage, defErrorShowGuideTemperatureMax);
                            isAllGood = false;
                        }
                        // The guide's lower bound is the parsed tMin, inclusive, the same bound
                        // used for the band minimums.
                        if (nmupdnShowGuide.Value < tMin)
                        {
                            // With tMin 25, a guide of 25 passes and 24.9 fails.
                            testMessage = addErrorMessage(testMessage, defErrorShowGuideTemperatureMin);
                            isAllGood = false;
                        }
                    }
                    // The break ends the Linear checks and leads to the assignment of the out
                    // parameter below.
                    break;
            }
            // pErrorMessage is assigned on every path. When nothing failed it is the empty string
            // the method started with. A test method with no case in the switch is not checked at
            // all, and returns true with an empty message.
            pErrorMessage = testMessage;
            // A true result always comes with the empty string, because isAllGood stays true only
            // when addErrorMessage was never called. A false result carries whatever
            // addErrorMessage built.
            return isAllGood;
        }
        #endregion Methods
    }
}
