/*
 * Stores the ResourceManager given to its constructor; a null argument is kept as it is.
 */
using Quanelin;

namespace ViewPortRendering
{
    public class ViewPortSourceFactory
    {
        private ResourceManager _resourceManager;

        public ViewPortSourceFactory(ResourceManager manager)
        {
            _resourceManager = manager;
        }
    }
}
