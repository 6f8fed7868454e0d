namespace WelraNia.Common {
    /// <remarks/>
    public enum eZoomType {
        /// <remarks/>
        ZOOMTYPEFROMTOPLEFT = 0,

        /// <remarks/>
        ZOOMTYPEFROMCENTER = 1,
    }
}
