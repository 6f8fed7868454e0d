namespace WelraNia.Common {
    /// <remarks/>
    public struct POINT {
        /// <remarks/>
        public int X;
        /// <remarks/>
        public int Y;
    }
}
