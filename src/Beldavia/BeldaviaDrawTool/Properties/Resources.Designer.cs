namespace WelmeRex.Beldavia.BeldaviaDrawTool.Properties
{
    /// <summary>
    /// Strongly-typed access to the images of Resources.resx.
    /// </summary>
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new global::System.Resources.ResourceManager("WelmeRex.Beldavia.BeldaviaDrawTool.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Drawing.Bitmap file_open { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("file_open"); } }
        internal static global::System.Drawing.Bitmap file_save { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("file_save"); } }
        internal static global::System.Drawing.Bitmap edit_cut { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("edit_cut"); } }
        internal static global::System.Drawing.Bitmap edit_copy { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("edit_copy"); } }
        internal static global::System.Drawing.Bitmap edit_paste { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("edit_paste"); } }
        internal static global::System.Drawing.Bitmap zoom_in { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("zoom_in"); } }
        internal static global::System.Drawing.Bitmap zoom_out { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("zoom_out"); } }
    }
}
