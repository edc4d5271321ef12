// Stand-in for Xamarin.FFImageLoading.Transformations (not served by any registry): the crop
// ratios of a rounded image, kept for a renderer that this phone stand-in does not have.
namespace FFImageLoading.Transformations
{
    public class RoundedTransformation
    {
        public double CropWidthRatio { get; set; }
        public double CropHeightRatio { get; set; }
    }
}
