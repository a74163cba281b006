using System.Windows.Input;
using Xamarin.Forms;

namespace Ixrolia.CustomControls
{
    /// <summary>
    /// A CollectionView whose platform renderer runs StickHeaderCommand once its header has scrolled
    /// TreshholdOffset units up, and UnstickHeaderCommand when it is back.
    /// </summary>
    public class StickyHeaderCollectionView : CollectionView
    {
        public static readonly BindableProperty StickHeaderCommandProperty = BindableProperty.Create(nameof(StickHeaderCommand), typeof(ICommand), typeof(StickyHeaderCollectionView));
        public static readonly BindableProperty UnstickHeaderCommandProperty = BindableProperty.Create(nameof(UnstickHeaderCommand), typeof(ICommand), typeof(StickyHeaderCollectionView));

        public ICommand StickHeaderCommand { get => (ICommand)GetValue(StickHeaderCommandProperty); set => SetValue(StickHeaderCommandProperty, value); }
        public ICommand UnstickHeaderCommand { get => (ICommand)GetValue(UnstickHeaderCommandProperty); set => SetValue(UnstickHeaderCommandProperty, value); }

        public double TreshholdOffset { get; set; }
    }
}
