using System.Windows.Input;
using Xamarin.Forms;

namespace Ixrolia.CustomControls
{
    /// <summary>
    /// CollectionView that runs StickHeaderCommand once its header has scrolled TreshholdOffset
    /// units up, and UnstickHeaderCommand once it is back (the platform renderer watches the
    /// scrolling).
    /// </summary>
    public class StickyHeaderCollectionView : CollectionView
    {
        public static readonly BindableProperty StickHeaderCommandProperty = BindableProperty.Create(nameof(StickHeaderCommand), typeof(ICommand), typeof(StickyHeaderCollectionView));

        public static readonly BindableProperty UnstickHeaderCommandProperty = BindableProperty.Create(nameof(UnstickHeaderCommand), typeof(ICommand), typeof(StickyHeaderCollectionView));

        public static readonly BindableProperty TreshholdOffsetProperty = BindableProperty.Create(nameof(TreshholdOffset), typeof(double), typeof(StickyHeaderCollectionView), 0d);

        public ICommand StickHeaderCommand { get => (ICommand)GetValue(StickHeaderCommandProperty); set => SetValue(StickHeaderCommandProperty, value); }

        public ICommand UnstickHeaderCommand { get => (ICommand)GetValue(UnstickHeaderCommandProperty); set => SetValue(UnstickHeaderCommandProperty, value); }

        public double TreshholdOffset { get => (double)GetValue(TreshholdOffsetProperty); set => SetValue(TreshholdOffsetProperty, value); }
    }
}
