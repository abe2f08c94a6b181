namespace TM.SignIn
{
    /// <summary>
    /// The images the kiosk screens show, from pics.resx (blank placeholders).
    /// </summary>
    internal class pics
    {
        static readonly global::System.Resources.ResourceManager resourceMan =
            new global::System.Resources.ResourceManager("TM.SignIn.pics", typeof(pics).Assembly);

        internal static global::System.Drawing.Bitmap Image(string name)
        {
            return (global::System.Drawing.Bitmap)resourceMan.GetObject(name);
        }

        internal static global::System.Drawing.Bitmap logo { get { return Image("logo"); } }
        internal static global::System.Drawing.Bitmap ts_logo_2_ { get { return Image("ts_logo_2_"); } }
    }
}

namespace TM.SignIn.Digi
{
    /// <summary>The VU tool images of the kiosk's file list, from pics.resx (blank placeholders).</summary>
    internal class Resources
    {
        internal static global::System.Drawing.Bitmap GetVUImage() { return pics.Image("VU"); }
        internal static global::System.Drawing.Bitmap GetRamImage() { return pics.Image("Ram"); }
        internal static global::System.Drawing.Bitmap TickGreen { get { return pics.Image("TickGreen"); } }
    }
}
