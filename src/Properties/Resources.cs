namespace WBuildtime.Properties
{
    // Reads the images of Properties/Resources.resx; only ok1 is used, by Wbuildtime.InitializeComponent.
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan =
            new global::System.Resources.ResourceManager("WBuildtime.Properties.Resources", typeof(Resources).Assembly);

        internal static global::System.Drawing.Bitmap ok1
        {
            get { return (global::System.Drawing.Bitmap)resourceMan.GetObject("ok1"); }
        }
    }
}
