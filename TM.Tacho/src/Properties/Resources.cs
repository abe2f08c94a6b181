/*
 * Gives the calendar screens their bitmaps by name from the assembly's embedded resource set.
 * Every property, in both Resources and Images, calls Get with its own resource name. Get fetches
 * the object through one shared ResourceManager and casts it to Bitmap, so each property read does
 * a fresh lookup.
 */
using System.Drawing;
using System.Resources;

namespace TM.Tacho.Properties
{
    /// <summary>The images the calendar screens load (blank placeholders: the project ships no art).</summary>
    internal static class Resources
    {
        /// <summary>
        /// The base name must match the embedded .resources name in this assembly. If no such set
        /// is found, GetObject throws MissingManifestResourceException.
        /// </summary>
        internal static readonly ResourceManager ResourceManager = new ResourceManager("TM.Tacho.Properties.Resources", typeof(Resources).Assembly);

        /// <summary>
        /// An unknown name gives null, and the cast passes null through. An entry that is not a
        /// Bitmap makes the cast throw InvalidCastException.
        /// </summary>
        internal static Bitmap Get(string name)
        {
            return (Bitmap)ResourceManager.GetObject(name);
        }

        internal static Bitmap BreakSmall { get { return Get("BreakSmall"); } }
        internal static Bitmap ChangeWorker { get { return Get("ChangeWorker"); } }
        internal static Bitmap DrivingSmall { get { return Get("DrivingSmall"); } }
        internal static Bitmap EditedSmall { get { return Get("EditedSmall"); } }
        internal static Bitmap MessageSmall { get { return Get("MessageSmall"); } }
        internal static Bitmap Refresh { get { return Get("Refresh"); } }
        internal static Bitmap RestSmall { get { return Get("RestSmall"); } }
        internal static Bitmap WorkingSmall { get { return Get("WorkingSmall"); } }
    }
}

namespace TM.Tacho
{
    /// <summary>The images of the calendar day screen, from the same blank resources.</summary>
    internal static class Images
    {
        internal static Bitmap CollapseEventQueue { get { return Properties.Resources.Get("CollapseEventQueue"); } }
        internal static Bitmap ExpandEventQueue { get { return Properties.Resources.Get("ExpandEventQueue"); } }
        internal static Bitmap LostMembers { get { return Properties.Resources.Get("LostMembers"); } }
        /// <summary>
        /// This uses the same resource name as Resources.Refresh, so both properties read the same
        /// entry.
        /// </summary>
        internal static Bitmap Refresh { get { return Properties.Resources.Get("Refresh"); } }
    }
}
