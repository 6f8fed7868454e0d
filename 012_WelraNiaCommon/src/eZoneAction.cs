namespace WelraNia.Common {
    /// <remarks/>
    public enum eZoneAction {
        /// <remarks/>
        ZONEACTIONNONE = 0,

        /// <remarks/>
        ZONEACTIONDELETEALL = 1,
    }
}
