namespace WelraNia.Common {
    /// <summary>
    /// Url values used in the tooltips of the applications
    /// </summary>
    public enum GaltarixUrl {
        TechnicalSupport = 0,
        LearnMore = 1,
        OverView = LearnMore
    }
}
