/*
 * Carries a gallery entry's file name, image, image URL and size.
 */
namespace Ixrolia.Entities {
	public class GalleryDto {
		public string FileName { get; set; }
		public ImageDto Image { get; set; }
		public string ImageUrl { get; set; }
		public double Width { get;  set; }
		public double Height { get;  set; }
	}
}
