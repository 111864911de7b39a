using System.Drawing;
using System.Resources;

namespace CyvoRa.Properties
{
    internal class Resources
    {
        /// <summary>
        /// The base name must match the embedded resources name, or lookups fail at run time.
        /// </summary>
        private static ResourceManager resourceManager = new ResourceManager("CyvoRa.Properties.Resources", typeof(Resources).Assembly);

        internal static Icon galraren_icon_ico
        {
            get { return (Icon)resourceManager.GetObject("galraren_icon_ico"); }
        }
    }
}
