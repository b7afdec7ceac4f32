namespace ST4030A_DEMO_APP.Properties
{
    /// <summary>
    /// ローカライズされた文字列などを検索するための、厳密に型指定されたリソース クラスです。
    /// </summary>
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    resourceMan = new global::System.Resources.ResourceManager("ST4030A_DEMO_APP.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Drawing.Bitmap ImageSTAR_0
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("ImageSTAR_0"))); }
        }

        internal static global::System.Drawing.Bitmap ImageSTAR_1
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("ImageSTAR_1"))); }
        }
    }
}
