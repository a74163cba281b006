/*
 * Defines preset Xamarin.Forms label types that fix text color, font family, boldness and a font
 * size, plus a frame preset with no shadow, rounding or padding. Base constructors run before
 * derived ones, so each base sets color and font and each subclass only adds its size. A change to
 * a base therefore reaches every label of that style.
 */
using Xamarin.Forms;

namespace Ixrolia.CustomControls
{
    public class BaseRegularLabel : Label
    {
        /// <summary>
        /// Being protected, this base can only be created through a sized subclass.
        /// </summary>
        protected BaseRegularLabel()
        {
            TextColor = IxroliaColors.DefaultTextColor;
            FontFamily = IxroliaFonts.RegularFont;
        }
    }

    public class BaseBoldLabel : Label
    {
        /// <summary>
        /// Pairs the medium font with the Bold attribute.
        /// </summary>
        protected BaseBoldLabel()
        {
            TextColor = IxroliaColors.DefaultTextColor;
            FontFamily = IxroliaFonts.MediumFont;
            FontAttributes = FontAttributes.Bold;
        }
    }

    public class Label9Bold : BaseBoldLabel
    {
        public Label9Bold() => FontSize = 9;
    }

    public class Label10 : BaseRegularLabel
    {
        public Label10() => FontSize = 10;
    }

    public class Label10Bold : BaseBoldLabel
    {
        public Label10Bold() => FontSize = 10;
    }

    public class Label12 : BaseRegularLabel
    {
        public Label12() => FontSize = 12;
    }

    public class Label12Bold : BaseBoldLabel
    {
        public Label12Bold() => FontSize = 12;
    }

    public class Label14 : BaseRegularLabel
    {
        public Label14() => FontSize = 14;
    }

    public class Label14Bold : BaseBoldLabel
    {
        public Label14Bold() => FontSize = 14;
    }

    public class Label16 : BaseRegularLabel
    {
        public Label16() => FontSize = 16;
    }

    public class Label16Bold : BaseBoldLabel
    {
        public Label16Bold() => FontSize = 16;
    }

    public class Label18Bold : BaseBoldLabel
    {
        public Label18Bold() => FontSize = 18;
    }

    public class Label22 : BaseRegularLabel
    {
        public Label22() => FontSize = 22;
    }

    public class Label22Bold : BaseBoldLabel
    {
        public Label22Bold() => FontSize = 22;
    }

    public class Label32Bold : BaseBoldLabel
    {
        public Label32Bold() => FontSize = 32;
    }

    public class MaterialFrame : Frame
    {
        public MaterialFrame()
        {
            //Only add border color for Android: https://github.com/xamarin/Xamarin.Forms/issues/4513
            BorderColor = Device.RuntimePlatform == Device.Android ? Color.White : Color.Transparent;
            // With shadow, corner radius and padding all zeroed, the frame shows only its border
            // color.
            HasShadow = false;
            CornerRadius = 0;
            Padding = 0;
        }
    }
}
