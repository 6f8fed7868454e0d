/*
 * Lists the viewer's banding modes under their own names and under the alias names callers use, so
 * several names share each value.
 */
namespace WelraNia.Common {
    /// <remarks/>
    public enum eBandingMode {
        /// <remarks/>
        BANDINGMODENORMAL = 0,

        /// <remarks/>
        BANDINGMODEMOUSEUPZOOM = 1,

        /// <remarks/>
        BANDINGMODECLICKZOOM = 2,

        /// <remarks/>
        BANDINGMODEPAN = 3,

        /// <remarks/>
        BANDINGMODEZOOMTOPAN = 4,

        /// <remarks/>
        BANDINGMODEMOUSEUPCROP = 5,
        /// <summary>
        /// This lies outside the range 0 to 5 of the real modes, so it matches none of them.
        /// </summary>
        UNKNOWN = -1,

        // Other names the callers use for these modes.
        Nothing = BANDINGMODENORMAL,
        None = BANDINGMODENORMAL,
        ZoomOnRectangle = BANDINGMODEMOUSEUPZOOM,
        BAND_ZOOM_RECT_SELECTION = BANDINGMODEMOUSEUPZOOM,
        Zoom = BANDINGMODECLICKZOOM,
        Pan = BANDINGMODEPAN,
        BAND_PAN_TO_EXTENTS = BANDINGMODEPAN,
        Crop = BANDINGMODEMOUSEUPCROP,
        BandedSIV = BANDINGMODEMOUSEUPZOOM,
        WholeSIV = BANDINGMODENORMAL,
        Adaptive = BANDINGMODEPAN,
        Enabled = BANDINGMODEPAN,

        /// <summary>
        /// These refer to aliases above and resolve to 5, 5, 1, 3 and 0.
        /// </summary>
        CROP_MODE = Crop,
        Both = Crop,
        SmoothBanding = ZoomOnRectangle,
        RealTimeScroll = Pan,
        eBandingModeSCSO = Nothing
    }
}
