/*
 * Lazily builds and caches one resource manager for the assembly's CymeLio.Lauguage resources.
 */
using System.Resources;

namespace CymeLio
{
    public class Lauguage
    {
        private static ResourceManager resourceManager;

        public static ResourceManager getResource()
        {
            if (resourceManager == null)
            {
                // Later calls reuse this cached instance.
                resourceManager = new ResourceManager("CymeLio.Lauguage", typeof(Lauguage).Assembly);
            }
            return resourceManager;
        }
    }
}
