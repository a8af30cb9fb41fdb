// Stand-in for FFImageLoading.Svg.Forms (not served here): the cached image view for SVG
// sources that the app's XAML names by this assembly. It shows its source as a plain image.
using FFImageLoading.Forms;

namespace FFImageLoading.Svg.Forms
{
    public class SvgCachedImage : CachedImage
    {
    }
}
