/*
 * Wraps a control supplied by a subclass in a bordered, rounded box with a floating placeholder
 * label above it and an error label below it. The look of the box is driven by four named visual
 * states, chosen from the IsDisabled, IsValid and focus flags. The constructor asks InjectControl
 * for the inner view, lays it out beside an optional SVG icon, and binds border, fill, placeholder
 * and error text to the bindable properties declared here. FocusAnimation and the UnFocus* methods
 * move and scale the placeholder, fade the control and change the border width. Those that end a
 * focus change then call ControlAndSetVisualState to settle on Disable, Error, Focus or Normal.
 * AddToggleButton adds a show/hide icon pair for password entries.
 */
namespace Ixrolia.CustomControls
{
	using System;
	using System.ComponentModel;
	using System.Linq;
	using System.Threading.Tasks;
	using System.Windows.Input;
	using DependencyServices;
	using Xamarin.Forms;

    /// <summary>
    /// Abstract base for the form fields: subclasses supply the inner view through InjectControl
    /// and the focusing step through FocusImplementation, and call the protected animation methods
    /// themselves.
    /// </summary>
    public abstract class BaseControlContentView : ContentView
	{
		/// <summary>
		/// Changing this runs DisableChanged: true jumps straight to the Disable state and hides
		/// the error label, false recomputes the state through ControlAndSetVisualState.
		/// </summary>
		public static readonly BindableProperty IsDisabledProperty =
			BindableProperty.Create(
				nameof(IsDisabled),
				typeof(bool),
				typeof(BaseControlContentView),
				propertyChanged: DisableChanged,
				defaultValue: default(bool),
				defaultBindingMode: BindingMode.TwoWay);

		/// <summary>
		/// True once a focus animation has finished and false again after an unfocus animation
		/// finishes; it keeps FocusAnimation and UnFocusAnimation from running twice in a row and
		/// makes ControlAndSetVisualState pick Focus over Normal.
		/// </summary>
		public bool IsFocusedAnimation { get; set; }

		public bool IsDisabled
		{
			get => (bool)GetValue(IsDisabledProperty);

			set => SetValue(IsDisabledProperty, value);
		}

		/// <summary>
		/// Bound to the box background and, on Android numeric boxes, to the strip laid over the
		/// control's bottom edge; the visual states set it to White, or LightGray when disabled.
		/// </summary>
		public static readonly BindableProperty FillColorProperty =
			BindableProperty.Create(
				nameof(FillColor),
				typeof(Color),
				typeof(BaseControlContentView),
				defaultBindingMode: BindingMode.TwoWay, defaultValue: Color.White);

		public Color FillColor
		{
			get => (Color)GetValue(FillColorProperty);

			set => SetValue(FillColorProperty, value);
		}

		/// <summary>
		/// TranslationY of the placeholder while the field is empty and unfocused; it is bound into
		/// the placeholder at construction, and the animations move between this and the end
		/// position.
		/// </summary>
		public static readonly BindableProperty PlaceHolderTranslationYStartPositionProperty =
			BindableProperty.Create(
				nameof(PlaceHolderTranslationYStartPosition),
				typeof(double),
				typeof(BaseControlContentView),
				default(double),
				BindingMode.TwoWay);

		public double PlaceHolderTranslationYStartPosition
		{
			get => (double)GetValue(PlaceHolderTranslationYStartPositionProperty);

			set => SetValue(PlaceHolderTranslationYStartPositionProperty, value);
		}

		/// <summary>
		/// TranslationY of the floated placeholder, -10 by default; the animations test
		/// PlaceHolder.TranslationY against this with exact equality to tell whether the label is
		/// already up.
		/// </summary>
		public static readonly BindableProperty PlaceHolderTranslationYEndPositionProperty =
			BindableProperty.Create(
				nameof(PlaceHolderTranslationYEndPosition),
				typeof(double),
				typeof(BaseControlContentView),
				defaultValue: double.Parse("-10"),
				defaultBindingMode: BindingMode.TwoWay);

		public double PlaceHolderTranslationYEndPosition
		{
			get => (double)GetValue(PlaceHolderTranslationYEndPositionProperty);

			set => SetValue(PlaceHolderTranslationYEndPositionProperty, value);
		}

		public static readonly BindableProperty PlaceHolderVerticalOptionsProperty =
			BindableProperty.Create(
				nameof(PlaceHolderVerticalOptions),
				typeof(LayoutOptions),
				typeof(BaseControlContentView),
				defaultValue: LayoutOptions.Center,
				defaultBindingMode: BindingMode.TwoWay);

		public LayoutOptions PlaceHolderVerticalOptions
		{
			get => (LayoutOptions)GetValue(PlaceHolderVerticalOptionsProperty);

			set => SetValue(PlaceHolderVerticalOptionsProperty, value);
		}

		public static readonly BindableProperty ShowPlaceHolderProperty =
			BindableProperty.Create(
				nameof(ShowPlaceHolder),
				typeof(bool),
				typeof(BaseControlContentView),
				defaultValue: true,
				defaultBindingMode: BindingMode.TwoWay);

		public bool ShowPlaceHolder
		{
			get => (bool)GetValue(ShowPlaceHolderProperty);

			set => SetValue(ShowPlaceHolderProperty, value);
		}

		/// <summary>
		/// Feeds the border, the placeholder and error text colours, and the icon colours; the
		/// visual states set it, so a value set directly is replaced by the next state change.
		/// </summary>
		public static readonly BindableProperty BorderColorProperty =
			BindableProperty.Create(
				nameof(BorderColor),
				typeof(Color),
				typeof(BaseControlContentView),
				defaultValue: default(Color),
				defaultBindingMode: BindingMode.TwoWay);

		public Color BorderColor
		{
			get => (Color)GetValue(BorderColorProperty);

			set => SetValue(BorderColorProperty, value);
		}

		/// <summary>
		/// Border width at rest; focusing animates from this to AnimationBorderWidth and unfocusing
		/// animates back, so with both at the default 1.0 the width does not visibly change.
		/// </summary>
		public static readonly BindableProperty DefaultBorderWidthProperty =
			BindableProperty.Create(
				nameof(DefaultBorderWidth),
				typeof(double),
				typeof(BaseControlContentView),
				defaultValue: 1.0,
				defaultBindingMode: BindingMode.TwoWay);

		public double DefaultBorderWidth
		{
			get => (double)GetValue(DefaultBorderWidthProperty);

			set => SetValue(DefaultBorderWidthProperty, value);
		}

		public static readonly BindableProperty AnimationBorderWidthProperty =
			BindableProperty.Create(
				nameof(AnimationBorderWidth),
				typeof(double),
				typeof(BaseControlContentView),
				defaultValue: 1.0,
				defaultBindingMode: BindingMode.TwoWay);

		public double AnimationBorderWidth
		{
			get => (double)GetValue(AnimationBorderWidthProperty);

			set => SetValue(AnimationBorderWidthProperty, value);
		}

		/// <summary>
		/// Defaults to false, so once any change triggers ControlAndSetVisualState the view goes to
		/// Error unless it is disabled or toggled. The change callback fires only when the value
		/// actually changes, not for the initial default.
		/// </summary>
		public static readonly BindableProperty IsValidProperty =
			BindableProperty.Create(
				nameof(IsValid),
				typeof(bool),
				typeof(BaseControlContentView),
				false,
				propertyChanged: IsValidPropertyChanged,
				defaultBindingMode: BindingMode.TwoWay);

		public bool IsValid
		{
			get => (bool)GetValue(IsValidProperty);

			set => SetValue(IsValidProperty, value);
		}

		/// <summary>
		/// Used only as a fallback: when an IAnimationsChecker is registered, its
		/// AreAnimationsEnabled decides instead.
		/// </summary>
		public static readonly BindableProperty IsAnimationEnabledProperty =
			BindableProperty.Create(
				nameof(IsAnimationEnabled),
				typeof(bool),
				typeof(BaseControlContentView),
				true,
				defaultBindingMode: BindingMode.TwoWay);

		public bool IsAnimationEnabled
		{
			get => (bool)GetValue(IsAnimationEnabledProperty);

			set => SetValue(IsAnimationEnabledProperty, value);
		}

		/// <summary>
		/// Read only by ChangePlaceholderText, which runs when the placeholder text changes, so
		/// changing this alone does not add or remove the " *" marker.
		/// </summary>
		public static readonly BindableProperty IsRequiredProperty =
			BindableProperty.Create(
				nameof(IsRequired),
				typeof(bool),
				typeof(BaseControlContentView),
				false,
				defaultBindingMode: BindingMode.TwoWay);

		public bool IsRequired
		{
			get => (bool)GetValue(IsRequiredProperty);

			set => SetValue(IsRequiredProperty, value);
		}

		public static readonly BindableProperty ErrorMessageProperty =
			BindableProperty.Create(
				nameof(ErrorMessage),
				typeof(string),
				typeof(BaseControlContentView),
				defaultValue: string.Empty,
				defaultBindingMode: BindingMode.TwoWay);

		public string ErrorMessage
		{
			get => (string)GetValue(ErrorMessageProperty);

			set => SetValue(ErrorMessageProperty, value);
		}

		public static readonly BindableProperty PlaceHolderTextProperty =
			BindableProperty.Create(
				nameof(PlaceHolderText),
				typeof(string),
				typeof(BaseControlContentView),
				defaultValue: string.Empty,
				defaultBindingMode: BindingMode.TwoWay);

		public string PlaceHolderText
		{
			get => (string)GetValue(PlaceHolderTextProperty);

			set => SetValue(PlaceHolderTextProperty, value);
		}

		public static readonly BindableProperty ShowRightIconProperty =
			BindableProperty.Create(
				nameof(ShowRightIcon),
				typeof(bool),
				typeof(BaseControlContentView),
				defaultValue: false,
				defaultBindingMode: BindingMode.TwoWay);

		public bool ShowRightIcon
		{
			get => (bool)GetValue(ShowRightIconProperty);

			set => SetValue(ShowRightIconProperty, value);
		}

		public static readonly BindableProperty RightSvgImageProperty =
			BindableProperty.Create(
				nameof(RightSvgImage),
				typeof(string),
				typeof(BaseControlContentView),
				defaultValue: string.Empty,
				defaultBindingMode: BindingMode.TwoWay);

		public string RightSvgImage
		{
			get => (string)GetValue(RightSvgImageProperty);

			set => SetValue(RightSvgImageProperty, value);
		}

		public static readonly BindableProperty IsDefaultSvgColorProperty =
			BindableProperty.Create(
				nameof(IsDefaultSvgColor),
				typeof(bool),
				typeof(BaseControlContentView),
				defaultValue: false,
				defaultBindingMode: BindingMode.TwoWay);

		public bool IsDefaultSvgColor
		{
			get => (bool)GetValue(IsDefaultSvgColorProperty);

			set => SetValue(IsDefaultSvgColorProperty, value);
		}

        /// <summary>
        /// CenteredChanged runs on every change of this value, whatever the new value is.
        /// </summary>
        public static readonly BindableProperty IsControlCenteredProperty =
            BindableProperty.Create(
                nameof(IsControlCentered),
                typeof(bool),
                typeof(BaseControlContentView),
                defaultValue: false,
                defaultBindingMode: BindingMode.TwoWay, propertyChanged: CenteredChanged);

        public bool IsControlCentered
        {
            get => (bool)GetValue(IsControlCenteredProperty);
            set => SetValue(IsControlCenteredProperty, value);
        }

        /// <summary>
        /// One-shot flag set by the show/hide command. The next ControlAndSetVisualState clears it,
        /// and while it is set the unfocus animations leave Control enabled.
        /// </summary>
        protected bool IsToggleButton { get; set; }

        /// <summary>
        /// Guard against overlapping runs of UnFocusAnimationHasValue; it is cleared only on that
        /// method's uncancelled finish or its non-animated path.
        /// </summary>
        private bool _isUnFocusAnimationHasValueRunning;

        private Label14 PlaceHolder { get; set; }

		private Label10 ErrorLabel { get; set; }

		/// <summary>
		/// The view returned by InjectControl. It starts disabled and fully transparent, and the
		/// focus animations fade it in and out.
		/// </summary>
		protected View Control { get; set; }

		private RoundedStackLayout RoundedLayout { get; set; }

        private ICommand VisibilityCommand { get; set; }

        /// <summary>
        /// SetVisualStates runs first so the state group exists before any binding or property
        /// change can call GoToState. The layout is: mainGrid row 0 holds the bordered box, and row
        /// 1 holds the error label.
        /// </summary>
        protected BaseControlContentView()
		{
			SetVisualStates();

			var mainGrid = new Grid
			               {
				               VerticalOptions = LayoutOptions.FillAndExpand,
				               RowSpacing = 3,
			               };

            // Row 0 takes the remaining height for the box, and row 1 is fixed at 20 units for the
            // error label.
            mainGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star});
            mainGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(20) });

            RoundedLayout = new RoundedStackLayout
			                {
				                CornerRadius = 3,
				                Spacing = 0,
				                Padding = new Thickness(15, 10),
				                VerticalOptions = LayoutOptions.FillAndExpand,
			                };

			RoundedLayout.SetBinding(RoundedStackLayout.BorderColorProperty, new Binding(nameof(BorderColor), source: this));
			RoundedLayout.SetBinding(VisualElement.BackgroundColorProperty, new Binding(nameof(FillColor), source: this));
			RoundedLayout.SetBinding(RoundedStackLayout.BorderWidthProperty, new Binding(nameof(DefaultBorderWidth), source: this));

			// Tapping anywhere in the bordered box is wired to FocusAnimation.
			RoundedLayout.GestureRecognizers.Add(new TapGestureRecognizer{ Command = new CustomCommand(FocusAnimation)});

			// Column 0 stacks the control and the placeholder in one cell, and the auto-sized
			// column 1 holds the right icon or the toggle icons.
			var controlGrid = new Grid
			                  {
				                  Padding = new Thickness(0),
				                  RowSpacing = 0,
				                  ColumnSpacing = 0,
				                  VerticalOptions = LayoutOptions.FillAndExpand,
			                  };

		    controlGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            controlGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });

            // A virtual call from the base constructor: the override runs before the subclass
            // constructor body, so it can rely on field initializers but not on anything that body
            // sets.
            Control = InjectControl();
			Control.IsEnabled = false;
			// Vertical placement depends on the control: an editor fills the cell with a platform
			// margin (10 top on Android; -4 left and 8 top elsewhere), the country-code picker is
			// centred, and anything else sits at the bottom under the placeholder.
			if (Control is TransparentEditor)
			{
			    Control.VerticalOptions = LayoutOptions.FillAndExpand;
			    Control.Margin = Device.RuntimePlatform == Device.Android ? new Thickness(0, 10, 0, 0) : new Thickness(-4, 8, 0, 0);
			}
			else if (Control.StyleId == "IconableCountryCodePicker")
			{
			    Control.VerticalOptions = LayoutOptions.CenterAndExpand;

            }
			else
			{
			    Control.VerticalOptions = LayoutOptions.EndAndExpand;
			}

			Control.Opacity = 0;

			controlGrid.Children.Add(Control);

			// On Android a 6-unit BoxView in FillColor is laid over the bottom of the numeric text
			// box, in the same cell, with margins of -3 left and -2 bottom.
			if (Control is Syncfusion.SfNumericTextBox.XForms.SfNumericTextBox && Device.RuntimePlatform == Device.Android)
			{
				var underlineColorView = new BoxView
				                         {
				                             BackgroundColor = FillColor,
				                             HeightRequest = 6,
				                             Margin = new Thickness(-3, 0, 0, -2),
				                             VerticalOptions = LayoutOptions.EndAndExpand,
				                             HorizontalOptions = LayoutOptions.FillAndExpand,
				                         };
				underlineColorView.SetBinding(VisualElement.BackgroundColorProperty, new Binding(nameof(FillColor), source: this));
				controlGrid.Children.Add(underlineColorView, 0, 0);
            }

			// A 24×24 icon in column 1, visible only while ShowRightIcon is true.
			var rightIconImage = new SvgView
				                     {
					                     SvgWidth = 24, 
                                         SvgHeight = 24,
					                     FitType = FitType.Horizontal,
					                     VerticalOptions = LayoutOptions.Center
				                     };

			rightIconImage.SetBinding(IsVisibleProperty, new Binding(nameof(ShowRightIcon), source: this));
			rightIconImage.SetBinding(SvgView.ImageProperty, new Binding(nameof(RightSvgImage), source: this));
			rightIconImage.SetBinding(SvgView.IsDefaultColorProperty, new Binding(nameof(IsDefaultSvgColor), source: this));

			// When this line runs, IsDefaultSvgColor still holds its default false, so the icon's
			// colour binding to BorderColor is added here.
			if (!IsDefaultSvgColor)
				rightIconImage.SetBinding(SvgView.ImageColorProperty, new Binding(nameof(BorderColor), source: this));

			controlGrid.Children.Add(rightIconImage, 1, 0);

			// AnchorX 0 makes the 0.7 scale applied on focus shrink the label toward its left
			// edge, so it stays left-aligned as it floats up.
			PlaceHolder = new Label14
				          {
					          AnchorX = 0,
					          HorizontalOptions = LayoutOptions.StartAndExpand,
					          HorizontalTextAlignment = TextAlignment.Start,
				          };

			PlaceHolder.SetBinding(View.VerticalOptionsProperty,
				new Binding(nameof(PlaceHolderVerticalOptions), source: this));
			PlaceHolder.SetBinding(IsVisibleProperty, new Binding(nameof(ShowPlaceHolder), source: this));
			PlaceHolder.SetBinding(VisualElement.TranslationYProperty,
				new Binding(nameof(PlaceHolderTranslationYStartPosition), source: this));
			PlaceHolder.SetBinding(Label.TextProperty, new Binding(nameof(PlaceHolderText), source: this));
			PlaceHolder.SetBinding(Label.TextColorProperty, new Binding(nameof(BorderColor), source: this));

			// Text is bound to PlaceHolderText, so every change of PlaceHolderText reaches
			// ChangePlaceholderText through this handler.
			PlaceHolder.PropertyChanged += PlaceHolder_PropertyChanged;

			// Starts 15 units up and invisible; Show/HideErrorAnimation move it between -15 and 0
			// and between opacity 0 and 1.
			ErrorLabel = new Label10
				         {
					         TranslationY = -15,
					         AnchorX = 0,
					         Opacity = 0,
				         };

			ErrorLabel.SetBinding(Label.TextColorProperty, new Binding(nameof(BorderColor), source: this));
			ErrorLabel.SetBinding(Label.TextProperty, new Binding(nameof(ErrorMessage), source: this));

			// The country-code picker gets no placeholder label at all.
			if (Control.StyleId != "IconableCountryCodePicker")
				controlGrid.Children.Add(PlaceHolder);

			RoundedLayout.Children.Add(controlGrid);

			mainGrid.Children.Add(ErrorLabel, 0, 1);
			mainGrid.Children.Add(RoundedLayout, 0, 0);

			Content = mainGrid;
		}

		/// <summary>
		/// Detaches the handler that was added to the placeholder in the constructor.
		/// </summary>
		~BaseControlContentView()
		{
			if (PlaceHolder != null)
				PlaceHolder.PropertyChanged -= PlaceHolder_PropertyChanged;
		}

		/// <summary>
		/// The state names used with GoToState elsewhere ("Normal", "Focus", "Error", "Disable")
		/// must match these exactly. Each state sets BorderColor, FillColor and this view's own
		/// IsEnabled; only Disable sets IsEnabled to false and uses LightGray as the fill.
		/// </summary>
		private void SetVisualStates()
		{
			var visualStateGroup = new VisualStateGroup{ Name = "vsg" };

			var normal = new VisualState{ Name = "Normal" };

			normal.Setters.Add(new Setter
			                   {
				                   Property = BorderColorProperty,
				                   Value = IxroliaColors.DefaultBorderColor,
			                   });
			normal.Setters.Add(new Setter { Property = FillColorProperty, Value = Color.White, });
			normal.Setters.Add(new Setter { Property = IsEnabledProperty, Value = true, });

			var focus = new VisualState{ Name = "Focus" };

			focus.Setters.Add(new Setter { Property = BorderColorProperty, Value = IxroliaColors.PrimaryColor });
			focus.Setters.Add(new Setter { Property = FillColorProperty, Value = Color.White, });
			focus.Setters.Add(new Setter { Property = IsEnabledProperty, Value = true, });

			var error = new VisualState{ Name = "Error" };

			error.Setters.Add(new Setter { Property = BorderColorProperty, Value = IxroliaColors.ErrorColor, });
			error.Setters.Add(new Setter { Property = FillColorProperty, Value = Color.White, });
			error.Setters.Add(new Setter { Property = IsEnabledProperty, Value = true, });

			var disable = new VisualState{ Name = "Disable" };

			disable.Setters.Add(new Setter
			                    {
				                    Property = BorderColorProperty,
				                    Value = IxroliaColors.DefaultBorderColor,
			                    });
			disable.Setters.Add(new Setter { Property = FillColorProperty, Value = IxroliaColors.LightGray, });
			disable.Setters.Add(new Setter { Property = IsEnabledProperty, Value = false, });

			visualStateGroup.States.Add(normal);
			visualStateGroup.States.Add(focus);
			visualStateGroup.States.Add(error);
			visualStateGroup.States.Add(disable);

			VisualStateManager.GetVisualStateGroups(this).Add(visualStateGroup);
		}

		private void PlaceHolder_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName == nameof(PlaceHolder.Text))
			{
				ChangePlaceholderText();
			}
		}

		/// <summary>
		/// Any change of IsValid re-runs the full state choice.
		/// </summary>
		private static void IsValidPropertyChanged(BindableObject bindable, object oldValue, object newValue)
		{
			if (bindable is BaseControlContentView baseView)
				baseView.ControlAndSetVisualState(baseView);
		}

        /// <summary>
        /// Turns the field into a password entry with a show/hide icon pair. It casts Control to
        /// TransparentEntry, so it needs a control of that type, and it takes the control grid as
        /// the first child of the bordered box.
        /// </summary>
        protected void AddToggleButton()
		{
			Control.ClassId = "ToggledEntry";
			((TransparentEntry)Control).IsPassword = true;

			var controlGrid = (RoundedLayout.Children[0] as Grid);

		    var visibilityOnIcon = new SvgView
                         {
                             AutomationId = "LoginPage_VisibilityOnIcon",
                             IsDefaultColor = false,
                             SvgWidth = 24, 
                             SvgHeight = 24,
                             Opacity = 0,
                             FitType = FitType.Horizontal,
                             VerticalOptions = LayoutOptions.Center,
                             Image = "visible_off.svg",
                             ClassId = "VisibleOnSvg"
                         };
		    visibilityOnIcon.SetBinding(SvgView.ImageColorProperty, new Binding(nameof(BorderColor), source: this));

            var visibilityOffIcon = new SvgView
                         {
                             AutomationId = "LoginPage_VisibiltiyOffIcon",
                             IsDefaultColor = false,
                             SvgWidth = 24, 
                             SvgHeight = 24,
                             Opacity = 0,
                             FitType = FitType.Horizontal,
                             VerticalOptions = LayoutOptions.Center,
                             Image = "visible_on.svg",
                             ClassId = "VisibleOffSvg",
                             IsVisible = false
                         };
            visibilityOffIcon.SetBinding(SvgView.ImageColorProperty, new Binding(nameof(BorderColor), source: this));

            // Each tap flips both icons and sets IsPassword to the opposite of the second icon's
            // visibility. The first tap shows that icon, so IsPassword becomes false and the text
            // is shown; a second tap restores the password mode. The caret is then moved to the
            // end of any text.
            VisibilityCommand = new Command(() =>
            {
                visibilityOnIcon.IsVisible = !visibilityOnIcon.IsVisible;
                visibilityOffIcon.IsVisible = !visibilityOffIcon.IsVisible;
                var entry = (TransparentEntry)Control;
                ((TransparentEntry)Control).IsPassword = !visibilityOffIcon.IsVisible;
                entry.Focus();
                // This is set before GoToState so that the next ControlAndSetVisualState keeps
                // the entry enabled and focused.
                IsToggleButton = true;
                if(!string.IsNullOrEmpty(entry.Text))
                    entry.CursorPosition = entry.Text.Length;
                VisualStateManager.GoToState(this, "Focus");
            });

            // If the first child is not a Grid, the icons are not placed, though they still get
            // the tap recognizer.
            if (controlGrid != null)
            {
                controlGrid.Children.Add(visibilityOnIcon, 1, 0);
                controlGrid.Children.Add(visibilityOffIcon, 1, 0);
            }
            // One recognizer instance is shared by both icons, so either one runs the same
            // command.
            var tapGestureRecognizer = new TapGestureRecognizer { Command = VisibilityCommand };
            visibilityOnIcon.GestureRecognizers.Add(tapGestureRecognizer);
            visibilityOffIcon.GestureRecognizers.Add(tapGestureRecognizer);
        }

        protected abstract View InjectControl();

		/// <summary>
		/// The state and error label are chosen from the passed view's IsDisabled, IsValid and
		/// IsFocusedAnimation, while IsToggleButton and Control are read from this instance. Every
		/// caller passes the same instance. Each branch also shows or hides the error label to
		/// match.
		/// </summary>
		private void ControlAndSetVisualState(BaseControlContentView view)
		{
			// Precedence is toggle, then disabled, then invalid, then focused, then normal. After
			// the show/hide toggle was tapped, the next pass keeps Control enabled and the view
			// in Focus, even when disabled or invalid.
			if(IsToggleButton)
			{
				// Cleared here so that only the first pass after a tap takes this branch.
				IsToggleButton = false;
				Control.IsEnabled = true;
				VisualStateManager.GoToState(view, "Focus");
				return;
			}

			if (view.IsDisabled)
			{
				VisualStateManager.GoToState(view, "Disable");

				view.HideErrorAnimation();

				return;
			}

			if (!view.IsValid)
			{
				VisualStateManager.GoToState(view, "Error");

				view.ShowErrorAnimation();

				return;
			}

			if (view.IsFocusedAnimation)
			{
				VisualStateManager.GoToState(view, "Focus");

				view.HideErrorAnimation();
			}
			else
			{
				VisualStateManager.GoToState(view, "Normal");

				view.HideErrorAnimation();
			}
		}

		/// <summary>
		/// The true branch skips ControlAndSetVisualState, so a pending toggle flag is not consumed
		/// there.
		/// </summary>
		private static void DisableChanged(BindableObject bindable, object oldValue, object newValue)
		{
			if (bindable is BaseControlContentView baseView)
			{
				if (newValue != null && (bool) newValue)
				{
					VisualStateManager.GoToState(baseView, "Disable");
					baseView.HideErrorAnimation();
				}
				else
				{
					baseView.ControlAndSetVisualState(baseView);
				}
			}
		}

		/// <summary>
		/// Keeps the " *" required marker in step with IsRequired. For example, with IsRequired
		/// true, "Email" becomes "Email *". Writing PlaceHolderText raises the Text change again,
		/// but the text now contains '*', so the second pass does nothing. With IsRequired false,
		/// "Email *" becomes "Email". Any '*' already in the text also stops the marker from being
		/// added.
		/// </summary>
		private void ChangePlaceholderText()
		{
			string text;

			if (IsRequired)
			{
				if (!string.IsNullOrEmpty(PlaceHolderText) && !PlaceHolderText.Contains('*'))
				{
					text = PlaceHolderText + " *";

					PlaceHolderText = text;
					PlaceHolder.Text = text;
				}
			}
			else
			{
				if(!string.IsNullOrEmpty(PlaceHolderText) && PlaceHolderText.Contains('*'))
				{
					text = PlaceHolderText.Replace(" *", "");

					PlaceHolderText = text;
					PlaceHolder.Text = text;
				}
			}
		}

        /// <summary>
        /// Hides the placeholder, centres the control vertically and, for an Entry, centres its
        /// text.
        /// </summary>
        private static void CenteredChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (bindable is BaseControlContentView baseView && newValue is bool value)
            {
                baseView.PlaceHolder.IsVisible = false;
                baseView.Control.VerticalOptions = LayoutOptions.Center;
                if (baseView.Control is Entry entry) 
                    entry.HorizontalTextAlignment = TextAlignment.Center;
            }
        }

        /// <summary>
        /// Public way for outside code to run the same focus sequence as a tap on the box.
        /// </summary>
        public void ControlFocus()
        {
            FocusAnimation();
        }
        /// <summary>
        /// Floats the label and reveals the control. Nothing happens if a focus animation has
        /// already completed. IsFocusedAnimation is set only when the animation ends, so a second
        /// call during the delay or the animation is not stopped by this check.
        /// </summary>
        protected async void FocusAnimation()
		{
			if(IsFocusedAnimation)
                return;

			// This delay is a fix for BusyIndicator animation
			await Task.Delay(150);

			var parentAnimation = new Animation();

			// With the defaults 0 and -10, halfway through the 150 ms the label is at -5 and its
			// scale is 0.85.
			var labelTransitionAnimation = new Animation(c => PlaceHolder.TranslationY = c, PlaceHolderTranslationYStartPosition, PlaceHolderTranslationYEndPosition);

			var labelScaleAnimation = new Animation(c => PlaceHolder.Scale = c, 1, 0.7);

			var controlFadeInAnimation = new Animation(c => Control.Opacity = c, 0, 1);

			var borderWidthAnimation = new Animation(c => RoundedLayout.BorderWidth = c, DefaultBorderWidth, AnimationBorderWidth);

            // If the label is already up (left there by UnFocusAnimationHasValue), only the border
            // width animates and the control's opacity is left as it is.
            if (PlaceHolder != null && PlaceHolder.TranslationY == PlaceHolderTranslationYEndPosition)
			{
				parentAnimation.Add(0, 1, borderWidthAnimation);
			}
            else
			{
			    parentAnimation.Add(0, 1, borderWidthAnimation);
				parentAnimation.Add(0, 1, labelTransitionAnimation);
				parentAnimation.Add(0, 1, labelScaleAnimation);
				parentAnimation.Add(0, 1, controlFadeInAnimation);
			}

			// A visible error label is slid up and faded out while the field takes focus.
			if (ErrorLabel.Opacity > 0)
			{
				var errorLabelTransitionAnimation = new Animation(c => ErrorLabel.TranslationY = c, 0, -15);

				var errorLabelFadeInAnimation = new Animation(c => ErrorLabel.Opacity = c, 1, 0);

				parentAnimation.Add(0, 1, errorLabelTransitionAnimation);
				parentAnimation.Add(0, 1, errorLabelFadeInAnimation);
			}

			// A registered IAnimationsChecker wins. Only when DependencyService returns none does
			// IsAnimationEnabled decide.
			if (DependencyService.Get<IAnimationsChecker>()?.AreAnimationsEnabled ?? IsAnimationEnabled)
				parentAnimation.Commit(
					Control,
					"FocusAnimation",
                    length: 150,
					finished: async (v, b) =>
					          {
						          // This delay is a fix for BusyIndicator animation
						          await Task.Delay(10);
						          // The finished callback does not check for cancellation. The
						          // subclass's FocusImplementation runs before the flag is set and
						          // before the Focus state is applied.
						          FocusImplementation();
						          IsFocusedAnimation = true;
						          VisualStateManager.GoToState(this, "Focus");
					          });
			else
			{
				// Running the composite callback at progress 1.0 sets every child animation to its
				// end value at once.
				parentAnimation.GetCallback().Invoke(1.0);
				// This delay is a fix for BusyIndicator animation
				await Task.Delay(10);
				FocusImplementation();
				IsFocusedAnimation = true;
				VisualStateManager.GoToState(this, "Focus");
			}
		}
        /// <summary>
        /// Called at the end of FocusAnimation, after the visuals are in place and before
        /// IsFocusedAnimation becomes true.
        /// </summary>
        protected abstract void FocusImplementation();

        /// <summary>
        /// Returns the field to its empty look: the label goes back down to full size, the control
        /// fades out and the border returns to its default width. It runs only after a completed
        /// focus.
        /// </summary>
        protected async void UnFocusAnimation()
		{
            if (!IsFocusedAnimation)
                return;

			// This delay is a fix for BusyIndicator animation
			await Task.Delay(150);

			var parentAnimation = new Animation();

			var labelTransitionAnimation = new Animation(c => PlaceHolder.TranslationY = c, PlaceHolderTranslationYEndPosition, PlaceHolderTranslationYStartPosition);

			var labelScaleAnimation = new Animation(c => PlaceHolder.Scale = c, 0.7, 1);

			var controlFadeInAnimation = new Animation(c => Control.Opacity = c, 1, 0);

			var borderWidthAnimation = new Animation(c => RoundedLayout.BorderWidth = c, AnimationBorderWidth, DefaultBorderWidth);

            parentAnimation.Add(0, 1, borderWidthAnimation);
			parentAnimation.Add(0, 1, labelTransitionAnimation);
			parentAnimation.Add(0, 1, labelScaleAnimation);
			parentAnimation.Add(0, 1, controlFadeInAnimation);

			// When the field is invalid and the error is not fully shown, the error slides in and
			// fades in during the first half of the run (the 0 to .5 range, about 75 ms).
			if (!IsValid && ErrorLabel.Opacity < 1)
			{
				var errorLabelTransitionAnimation = new Animation(c => ErrorLabel.TranslationY = c, -15, 0);

				var errorLabelFadeInAnimation = new Animation(c => ErrorLabel.Opacity = c, 0, 1);

				parentAnimation.Add(0, .5, errorLabelTransitionAnimation);
				parentAnimation.Add(0, .5, errorLabelFadeInAnimation);
			}

			if (DependencyService.Get<IAnimationsChecker>()?.AreAnimationsEnabled ?? IsAnimationEnabled)
				parentAnimation.Commit(
					this,
					"UnFocusAnimation",
					length: 150,
					finished: (v, b) =>
					          {
						          // The bool passed to finished is true when the animation was
						          // cancelled. In that case Control, the flag and the visual state
						          // are all left unchanged.
						          if (!b)
						          {
						              if (!IsToggleButton)
						              {
						                  Control.IsEnabled = false;
                                      }
						              IsFocusedAnimation = false;
						              ControlAndSetVisualState(this);
						          }
					          });
			else
			{
				parentAnimation.GetCallback().Invoke(1.0);
			    if (!IsToggleButton) Control.IsEnabled = false;
			    IsFocusedAnimation = false;
				ControlAndSetVisualState(this);
			}
		}

		/// <summary>
		/// Resets only the placeholder and the control, without touching the border, the error
		/// label, IsFocusedAnimation or the visual state. The label moves back only if it sits
		/// exactly at the end position, and the control fades only if it is fully opaque.
		/// </summary>
		protected async void UnFocusPlaceHolderAnimation()
		{
			// This delay is a fix for BusyIndicator animation
			await Task.Delay(150);

			var parentAnimation = new Animation();

			var placeHolderTransitionAnimation = new Animation(c => PlaceHolder.TranslationY = c, PlaceHolderTranslationYEndPosition, PlaceHolderTranslationYStartPosition);

			var placeHolderScaleAnimation = new Animation(c => PlaceHolder.Scale = c, 0.7, 1);

			var controlFadeOutAnimation = new Animation(c => Control.Opacity = c, 1, 0);

			if (PlaceHolder.TranslationY == PlaceHolderTranslationYEndPosition)
			{
				parentAnimation.Add(0, 1, placeHolderTransitionAnimation);
				parentAnimation.Add(0, 1, placeHolderScaleAnimation);
			}

			if (Control.Opacity == 1)
			{
				parentAnimation.Add(0, 1, controlFadeOutAnimation);
			}

			if (DependencyService.Get<IAnimationsChecker>()?.AreAnimationsEnabled ?? IsAnimationEnabled)
				parentAnimation.Commit(
					this,
					"UnFocusPlaceHolderAnimation",
					length: 150,
					finished: (v, b) => { });
			else
			{
				parentAnimation.GetCallback().Invoke(1.0);
			}
		}

        /// <summary>
        /// Leaves the field looking filled when it loses focus: the label is floated up if it is at
        /// the start position, the control is faded in if it is transparent, and the border returns
        /// to its default width. Afterwards it finishes like UnFocusAnimation by disabling Control
        /// and recomputing the state.
        /// </summary>
        protected async void UnFocusAnimationHasValue()
		{
		    if (_isUnFocusAnimationHasValueRunning) return;
		    _isUnFocusAnimationHasValueRunning = true;
            // This delay is a fix for BusyIndicator animation
            await Task.Delay(150);

			var parentAnimation = new Animation();

			var placeHolderTransitionAnimation = new Animation(c => PlaceHolder.TranslationY = c, PlaceHolderTranslationYStartPosition, PlaceHolderTranslationYEndPosition);

			var placeHolderScaleAnimation = new Animation(c => PlaceHolder.Scale = c, 1, 0.7);

			var borderWidthAnimation = new Animation(c => RoundedLayout.BorderWidth = c, AnimationBorderWidth, DefaultBorderWidth);

			var controlFadeInAnimation = new Animation(c => Control.Opacity = c, 0, 1);
		    // The border always animates from AnimationBorderWidth back to DefaultBorderWidth,
		    // whatever its current width.
		    parentAnimation.Add(0, 1, borderWidthAnimation);

			if (PlaceHolder.TranslationY == PlaceHolderTranslationYStartPosition)
			{
				parentAnimation.Add(0, 1, placeHolderTransitionAnimation);
				parentAnimation.Add(0, 1, placeHolderScaleAnimation);
			}

			if (Control.Opacity == 0)
			{
				parentAnimation.Add(0, 1, controlFadeInAnimation);
			}

			if (!IsValid && ErrorLabel.Opacity < 1)
			{
				var errorLabelTransitionAnimation = new Animation(c => ErrorLabel.TranslationY = c, -15, 0);

				var errorLabelFadeInAnimation = new Animation(c => ErrorLabel.Opacity = c, 0, 1);

				parentAnimation.Add(0, .5, errorLabelTransitionAnimation);
				parentAnimation.Add(0, .5, errorLabelFadeInAnimation);
			}

			if (DependencyService.Get<IAnimationsChecker>()?.AreAnimationsEnabled ?? IsAnimationEnabled)
				parentAnimation.Commit(
					this,
					"UnFocusAnimationHasValue",
					length: 150,
					finished: (v, b) =>
					          {
						          // When the animation is cancelled, this block is skipped and
						          // _isUnFocusAnimationHasValueRunning stays true, so later calls
						          // return at the guard.
						          if (!b)
						          {
						              if (!IsToggleButton)
						              {
						                  Control.IsEnabled = false;
						              }
                                      IsFocusedAnimation = false;
						              ControlAndSetVisualState(this);
						              _isUnFocusAnimationHasValueRunning = false;
                                  }
                              });
			else
			{
				parentAnimation.GetCallback().Invoke(1.0);
                if (!IsToggleButton) Control.IsEnabled = false;
                IsFocusedAnimation = false;
				ControlAndSetVisualState(this);
				_isUnFocusAnimationHasValueRunning = false;
            }
		}

        /// <summary>
        /// Runs only when the error label sits at -15 or above it. It then slides down to 0 over
        /// the full 150 ms and fades in during the first half. A label caught between -15 and 0
        /// fails both this check and the one in HideErrorAnimation.
        /// </summary>
        protected async void ShowErrorAnimation()
		{
            if (ErrorLabel.TranslationY > -15)
                return;

			// This delay is a fix for BusyIndicator animation
			await Task.Delay(150);

			var parentAnimation = new Animation();

			var labelTransitionAnimation = new Animation(c => ErrorLabel.TranslationY = c, -15, 0);

			var labelFadeInAnimation = new Animation(c => ErrorLabel.Opacity = c, 0, 1);

			parentAnimation.Add(0, 1, labelTransitionAnimation);
			parentAnimation.Add(0, .5, labelFadeInAnimation);
			if (DependencyService.Get<IAnimationsChecker>()?.AreAnimationsEnabled ?? IsAnimationEnabled)
				parentAnimation.Commit(this, "ShowErrorAnimation", length: 150);
			else
			{
				parentAnimation.GetCallback().Invoke(1.0);
			}
		}

        /// <summary>
        /// Mirror of ShowErrorAnimation: it runs only when the label is at 0 or below, then slides
        /// it up to -15 and fades it out during the first half.
        /// </summary>
        protected async void HideErrorAnimation()
		{
            if (ErrorLabel.TranslationY < 0)
                return;

			// This delay is a fix for BusyIndicator animation
			await Task.Delay(150);

			var parentAnimation = new Animation();

			var labelTransitionAnimation = new Animation(c => ErrorLabel.TranslationY = c, 0, -15);

			var labelFadeInAnimation = new Animation(c => ErrorLabel.Opacity = c, 1, 0);

			parentAnimation.Add(0, 1, labelTransitionAnimation);
			parentAnimation.Add(0, .5, labelFadeInAnimation);
			if (DependencyService.Get<IAnimationsChecker>()?.AreAnimationsEnabled ?? IsAnimationEnabled)
				parentAnimation.Commit(this, "HideErrorAnimation", length: 150);
			else
			{
				parentAnimation.GetCallback().Invoke(1.0);
			}
		}
	}
}
