/*
 * The resource class VelraNiaTopLevel.SetupCoreImages reads the row status images from; they are
 * files in Resources/ of the add-in.
 */
using System.Drawing;
using VelraNia;

namespace HPZeroClientManager.Properties
{
    /// <summary>
    /// Exposes five row status images as static properties; each one is fetched by name from
    /// VelraNiaTopLevel.ResourceManager and cast to Bitmap on every read.
    /// </summary>
    internal static class Resources
    {
        internal static Bitmap CONNECTED
        {
            // Every read builds a new Bitmap from the embedded .png. A name with no matching
            // resource gives null, and a resource that is not a .png makes the cast throw.
            get { return (Bitmap)VelraNiaTopLevel.ResourceManager.GetObject("CONNECTED"); }
        }

        internal static Bitmap NOTCONNECTED
        {
            get { return (Bitmap)VelraNiaTopLevel.ResourceManager.GetObject("NOTCONNECTED"); }
        }

        internal static Bitmap SERVER
        {
            get { return (Bitmap)VelraNiaTopLevel.ResourceManager.GetObject("SERVER"); }
        }

        internal static Bitmap USER
        {
            get { return (Bitmap)VelraNiaTopLevel.ResourceManager.GetObject("USER"); }
        }

        internal static Bitmap PROCESSING
        {
            get { return (Bitmap)VelraNiaTopLevel.ResourceManager.GetObject("PROCESSING"); }
        }
    }
}
