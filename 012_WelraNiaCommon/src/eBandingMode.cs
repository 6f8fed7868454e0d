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
    }
}
