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
    }
}
