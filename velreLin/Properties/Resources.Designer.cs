namespace velreLin.Properties
{
    /// <summary>
    /// 强类型资源类，用于查找本地化的字符串等。The images are blank placeholders.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    resourceMan = new global::System.Resources.ResourceManager("velreLin.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Drawing.Bitmap Close
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("Close"); }
        }

        internal static global::System.Drawing.Bitmap CloseClick
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("CloseClick"); }
        }

        internal static global::System.Drawing.Bitmap LoginBackGround
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("LoginBackGround"); }
        }

        internal static global::System.Drawing.Bitmap LoginHeader
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("LoginHeader"); }
        }

        internal static global::System.Drawing.Bitmap Min
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("Min"); }
        }

        internal static global::System.Drawing.Bitmap MinClick
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("MinClick"); }
        }
    }
}
