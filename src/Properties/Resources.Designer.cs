namespace obteVex.Properties
{
    /// <summary>
    /// 强类型资源类,对应 Resources.resx
    /// </summary>
    public class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        public static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    resourceMan = new global::System.Resources.ResourceManager("obteVex.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        public static byte[] _7za
        {
            get
            {
                return (byte[])ResourceManager.GetObject("_7za");
            }
        }
    }
}
