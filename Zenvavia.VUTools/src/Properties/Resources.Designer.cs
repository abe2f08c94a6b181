namespace Zenvavia.VUTools.Properties
{
    /// <summary>
    /// The images the part's controls show, from Resources.resx (blank placeholders: the first
    /// commit ships no art).
    /// </summary>
    internal class Resources
    {
        static readonly global::System.Resources.ResourceManager resourceMan =
            new global::System.Resources.ResourceManager("Zenvavia.VUTools.Properties.Resources", typeof(Resources).Assembly);

        static global::System.Drawing.Bitmap Image(string name)
        {
            return (global::System.Drawing.Bitmap)resourceMan.GetObject(name);
        }

        internal static global::System.Drawing.Bitmap DriverCard { get { return Image("DriverCard"); } }
        internal static global::System.Drawing.Bitmap VehicleUnit { get { return Image("VehicleUnit"); } }
        internal static global::System.Drawing.Bitmap TachoCard { get { return Image("TachoCard"); } }
        internal static global::System.Drawing.Bitmap DigiVu { get { return Image("DigiVu"); } }
        internal static global::System.Drawing.Bitmap tick { get { return Image("tick"); } }
        internal static global::System.Drawing.Bitmap cross { get { return Image("cross"); } }
    }
}
