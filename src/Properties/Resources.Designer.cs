namespace Reports.Properties
{
    // The program's own resources (src/Properties/Resources.resx, embedded as Reports.Properties.Resources.resources):
    // the images that the designers read; blank placeholders here.
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resources()
        {
        }

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    resourceMan = new global::System.Resources.ResourceManager("Reports.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static global::System.Drawing.Bitmap Hide_Report
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("Hide_Report", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap PDF
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("PDF", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap Program_Group_icon1
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("Program_Group_icon1", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap Unhide_Reprot
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("Unhide_Reprot", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap reports_icon1
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("reports_icon1", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap tsDefaultView_Image
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("tsDefaultView_Image", resourceCulture); }
        }
    }
}
