namespace WelraNia.Common {
    /// <summary>
    /// List to define the updating processes to be carried out ·
    /// </summary>
    public enum UpdateUIRequest {

        /// <summary>
        /// No process is requested to be done in the system ·
        /// </summary>
        None = 0,

        /// <summary>
        /// The request of a update of the title in the application are done in the system
        /// </summary>
        UpdateTitle = 1,

        /// <summary>
        /// The request of a refresh of any image in the application are done in the system
        /// </summary>
        RefreshImage = 2,

        /// <summary>
        /// The request of a refresh of the view in the application are done in the system
        /// </summary>
        RefreshView = 4,

        /// <summary>
        /// The request of a update the layout of the application are done in the system
        /// </summary>
        UpdateLayout = 8,

        /// <summary>
        /// The request of a load an image in the application are done in the system
        /// </summary>
        LoadImageFile = 16,

        /// <summary>
        /// The request of a show the view in the application are done in the system
        /// </summary>
        ShowView = 32,
        LoadImage = LoadImageFile,
        RequestShowView = ShowView,
        Visibility = ShowView
    }
}
