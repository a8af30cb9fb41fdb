// Stand-in for FFImageLoading.Forms (not served here): the cached image view the app's pages
// use. It shows its source as a plain Xamarin.Forms image; caching is left to the platform.
using Xamarin.Forms;

namespace FFImageLoading.Forms
{
    public class CachedImage : Image
    {
    }
}
