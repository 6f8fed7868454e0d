/*
 * Declares the contract a control-group view exposes and the identifiers it works with. The view
 * raises VRSControlValueChanged outward, and incoming changes arrive through
 * HandleControllerChanged, tagged with a VRSControlID.
 */
using System;
using Galtarix.Eclipse.Toolkit.Controllers;

namespace WelraNia.UI.InteractiveViewer.Controls.VRSControlGroup
{
    interface IVRSControlGroupView
    {
        event EventHandler<VRSControlValueChangedEventArgs> VRSControlValueChanged;
        /// <summary>
        /// A single entry point serves every control, and controlID tells the implementer which
        /// control the ChangedEventArgs belong to.
        /// </summary>
        void HandleControllerChanged(VRSControlID controlID, ChangedEventArgs e);
    }

    /// <summary>
    /// Defines the image rotation points.
    /// </summary>
    enum RotationPointEnum
    {
        /// <summary>
        /// No explicit values are assigned, so these four members have the underlying values 0 to
        /// 3, in the order 0, 90, 180 and 270 degrees.
        /// </summary>
        RotationPoint0,
        RotationPoint90,
        RotationPoint180,
        RotationPoint270
    };

    enum VRSControlID
    {
        /// <summary>
        /// None is the first member, so it is the default value (0) of any VRSControlID that has
        /// not been assigned.
        /// </summary>
        None,
        AutoDeskew,
        DeskewByPage,
        DeskewByContent,
        AutoCrop,
        EdgeCleanup,
        FillEdges,
        AutoOrientation,
        FillHoles,
        MergeSides,
        MergeMaxSize,
        ScanWidth,
        BlankPageDetection,
        BlankPageDeletion,
        BlankPageSettingsGroup,
        BlankPageContentSensitivity,
        BlankPageIgnoreHoles,
        BrightnessContrastGroup,
        BrightnessOutput,
        ContrastOutput,
        BrightnessContrastLimits,
        GammaRaw,
        AutoBrightness,
        AutoContrast,
        ContrastSensitivity,
        IntelligentCleanup,
        NoiseSensitivity,
        LineWeightGroup,
        LineWeight,
        SpeckleFilterGroup,
        DespeckleSize,
        HalftonePictures,
        HalftonePicturesDensity,
        ColorDetect,
        ColorDetectObject,
        ColorDetectIgnoreBGColor,
        ColorDetectContentSensitivity,
        ColorDetectObjectSensitivity,
        BackgroundSmoothing,
        BackgroundSmoothness,
        SnapToWhite,
        BackgroundSmoothingColor,
        StraightenGroup,
        OutputColor,
        PageDeleted,
        Rotate180,
        Rotate90Left,
        Rotate90Right,
        RelativeRotateAngle,
        CropRectangle,

        /// <summary>
        /// Values are implicit and positional, so inserting or reordering a member changes the
        /// numeric value of every member after it.
        /// </summary>
        DriverSettings,
        OriginalSettings,
        ErrorTrap,
        ApplyToBatch,
        ApplyToPage,
        Save,
        Cancel,
        Stop,
        Train,

        VRSProfileList,
        VRSProfileActiveIndex,
        VRSProfileSave,
        VRSProfileSaveAs,
        VrsSettingsMatchActiveProfile
    };
}
