/*
 * Adds a width and height to the inherited image data, each stored through the base type's
 * SetProperty.
 */
using Ixrolia.Entities;

namespace Ixrolia.Modules.Gallery
{
    public class GalleryImageDto : ImageDto
    {
        private double dynamicWidth;
        public double DynamicWidth
        {
            get { return dynamicWidth;}
            // Assigned through SetProperty, not directly, so the base type handles each update.
            set { SetProperty(ref dynamicWidth, value); }
        }

        private double dynamicHeight;
        public double DynamicHeight
        {
            get { return dynamicHeight; }
            set { SetProperty(ref dynamicHeight, value); }
        }
    }
}
