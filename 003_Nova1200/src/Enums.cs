/*
 * Declares plain int-backed enumerations for block selection, curve kinds, file-name formats,
 * paper size, password prompting, sample prompts and sensor actions, test method, wire and oven
 * block material, and hardware models. None has explicit values or a Flags attribute, so each
 * member's number is its zero-based position and default(T) is the first member. Inserting or
 * reordering members renumbers every later one.
 */
namespace Nova1200
{
    public enum eBlock
    {
        Primary,
        Secondary,
        /// <summary>
        /// Both is its own value 2, not a bit combination: Primary | Secondary yields 1, which is
        /// Secondary.
        /// </summary>
        Both,
    }

    public enum eCloseThreadsReason
    {
        ShutDown,
        DeviceError,
        UnableToStartDevice
    }

    public enum eCurveType
    {
        CustomTangent,
        TrackBarLine,
        SolventGuide,
        PassFailLine,
        HelpLineMinimum,
        HelpLineMiddle,
        HelpLineMaximum,

        ActiveTest,
        ActiveTestTangent,
        ActiveTestSelfBondTangent,
        ReferenceTestLow,
        ReferenceTestLowTangent,
        ReferenceTestRelative,
        ReferenceTestRelativeTangent,
        ReferenceTestHigh,
        ReferenceTestHighTangent,
        /// <summary>
        /// OpenedFileCurve0 is 16, and each opened-file group repeats the same four members, so
        /// each group starts 4 after the previous one; OpenedFileCurve2 is 24.
        /// </summary>
        OpenedFileCurve0,
        OpenedFileCurve0Tangent,
        OpenedFileCurve0SelfBondTangent,
        OpenedFileCurve0ManualTangent,
        OpenedFileCurve1,
        OpenedFileCurve1Tangent,
        OpenedFileCurve1SelfBondTangent,
        OpenedFileCurve1ManualTangent,
        OpenedFileCurve2,
        OpenedFileCurve2Tangent,
        OpenedFileCurve2SelfBondTangent,
        OpenedFileCurve2ManualTangent,
        OpenedFileCurve3,
        OpenedFileCurve3Tangent,
        OpenedFileCurve3SelfBondTangent,
        OpenedFileCurve3ManualTangent,
        OpenedFileCurve4,
        OpenedFileCurve4Tangent,
        OpenedFileCurve4SelfBondTangent,
        OpenedFileCurve4ManualTangent,
    }

    public enum eFileNameFormat
    {
        SampleNumber,
        DateSampleNumber,
        DeviceSampleNumber,
        TestNumber,
        DateSampleNumberDimension,
    }

    public enum ePaperSize
    {
        Letter,
        A4
    }

    public enum ePasswordPromptMethod
    {
        /// <summary>
        /// None is 0, so an uninitialised ePasswordPromptMethod reads as None.
        /// </summary>
        None,
        AtStartup,
        AsNeeded
    }

    public enum eReferenceType
    {
        Low,
        Relative,
        High
    }

    public enum eSamplePrompt
    {
        StartTestPrompt,
        RemoveSample,
        InsertSample,
        InsertSampleDF,
        InvalidTestParameters
    }

    public enum eSampleSensorAction
    {
        /// <summary>
        /// None is 0, so an unset action does nothing rather than starting a test.
        /// </summary>
        None,
        AcceptTestParameters,
        StartTest
    }

    public enum eTestMethod
    {
        Linear,
        Danfoss,
        DF
    }

    public enum eWireMaterial
    {
        Aluminum,
        Copper
    }

    public enum eWireShape
    {
        Round,
        Rectangular
    }

    public enum eOvenBlockMaterial
    {
        Aluminum,
        Brass
    }

    public enum eBridgeModel
    {
        /// <summary>
        /// None is 0 here and in the two model enums below, so an unset model reads as no device.
        /// </summary>
        None,
        StandardRegisterSCM9B5321
    }

    public enum eIOBoardModel
    {
        None,
        Phidget1018
    }

    public enum eThermocoupleModel
    {
        None,
        MCUSB2001TC
    }
}
