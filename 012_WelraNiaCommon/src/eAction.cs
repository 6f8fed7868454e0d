namespace WelraNia.Common {
    /// <remarks/>
    public enum eAction {
        /// <remarks/>
        ACTIONNONE = 0,

        /// <remarks/>
        ACTIONPAN = 1,

        /// <remarks/>
        ACTIONMOUSEUPZOOM = 2,

        /// <remarks/>
        ACTIONREFRESH = 3,
        // An interactive mouse feature (zoom, crop or temporary pan) is under way.
        QzVR = 4,

        Nothing = ACTIONNONE,
        Hand = ACTIONPAN
    }
}
