// Stand-in for Xamarin.FFImageLoading.Forms (not served by any registry): an Image that carries
// its transformations. Nothing renders here, so the platform set-up has no work to do.
using System.Collections.Generic;
using Xamarin.Forms;

namespace FFImageLoading.Forms
{
    public class CachedImage : Image
    {
        public List<object> Transformations { get; set; } = new List<object>();
    }
}

namespace FFImageLoading.Forms.Platform
{
    public static class CachedImageRenderer
    {
        public static void Init(bool? enableFastRenderer)
        {
        }

        public static void InitImageViewHandler()
        {
        }
    }
}
