/*
 * Shows a picture whose opacity is animated when its source changes, with the fade settings held
 * in dependency properties. Setting MyAktBild loads the bitmap from the string as a URI into the
 * MyAktBildWithFade image and restarts the shared storyboard on it. The storyboard's contents are
 * built only by DefineStoryBoard, which the image's Loaded handler calls, so fade settings are
 * read at load time, not when a picture is set. MyFadeKindsKind chooses a fade-in, a fade-out, or
 * both.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;

namespace Small_DisplayTS.Views
{
    /// <summary>
    /// Interaction logic for FadeImage.xaml
    /// </summary>
    public partial class FadeImage : UserControl
    {
        public FadeImage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Each FadeImage has its own storyboard, and each Loaded refills it.
        /// </summary>
        private readonly Storyboard MyStoryboard = new Storyboard();

        /// <summary>
        /// Length in seconds of both the fade-in and the fade-out animation, since DefineStoryBoard
        /// passes the same TimeSpan to each.
        /// </summary>
        public double MyToDuration
        {
            get => (double)GetValue(MyToDurationProperty);
            set => SetValue(MyToDurationProperty, value);
        }

        public double MyToFrom
        {
            get => (double)GetValue(MyToFromProperty);
            set => SetValue(MyToFromProperty, value);
        }

        public double MyToTo
        {
            get => (double)GetValue(MyToToProperty);
            set => SetValue(MyToToProperty, value);
        }

        public double MyOutFrom
        {
            get => (double)GetValue(MyOutFromProperty);
            set => SetValue(MyOutFromProperty, value);
        }

        public double MyOutTo
        {
            get => (double)GetValue(MyOutToProperty);
            set => SetValue(MyOutToProperty, value);
        }

        /// <summary>
        /// Delay in seconds from the storyboard's start until the fade-out begins; the fade-in
        /// always starts at zero.
        /// </summary>
        public double MyOutStartPoint
        {
            get => (double)GetValue(MyOutStartPointProperty);
            set => SetValue(MyOutStartPointProperty, value);
        }

        /// <summary>
        /// Read only in DefineStoryBoard, so a change takes effect at the next Loaded of the image,
        /// not at once.
        /// </summary>
        public FadeKind MyFadeKindsKind
        {
            get => (FadeKind)GetValue(MyFadeKindsKindProperty);
            set => SetValue(MyFadeKindsKindProperty, value);
        }

        public Stretch MyImageStretch
        {
            get => (Stretch)GetValue(MyImageStretchProperty);
            set => SetValue(MyImageStretchProperty, value);
        }

        public string MyAktBild
        {
            get => (string)GetValue(MyAktBildProperty);
            set => SetValue(MyAktBildProperty, value);
        }


        /// <summary>
        /// Defaults give a two-second fade-in from 0 to 1 and a fade-out from 1 to 0 that starts at
        /// one second.
        /// </summary>
        public static readonly DependencyProperty MyToDurationProperty =
            DependencyProperty.Register(nameof(MyToDuration),
                typeof(double),
                typeof(FadeImage),
                new UIPropertyMetadata(2d));


        public static readonly DependencyProperty MyToFromProperty =
            DependencyProperty.Register(nameof(MyToFrom),
                typeof(double),
                typeof(FadeImage),
                new UIPropertyMetadata(0d));


        public static readonly DependencyProperty MyToToProperty =
            DependencyProperty.Register(nameof(MyToTo),
                typeof(double),
                typeof(FadeImage),
                new UIPropertyMetadata(1d));


        public static readonly DependencyProperty MyOutFromProperty =
            DependencyProperty.Register(nameof(MyOutFrom),
                typeof(double),
                typeof(FadeImage),
                new UIPropertyMetadata(1d));


        public static readonly DependencyProperty MyOutToProperty =
            DependencyProperty.Register(nameof(MyOutTo),
                typeof(double),
                typeof(FadeImage),
                new UIPropertyMetadata(0d));

        public static readonly DependencyProperty MyOutStartPointProperty =
            DependencyProperty.Register(nameof(MyOutStartPoint),
                typeof(double),
                typeof(FadeImage),
                new UIPropertyMetadata(1d));


        public static readonly DependencyProperty MyFadeKindsKindProperty =
            DependencyProperty.Register(nameof(MyFadeKindsKind),
                typeof(FadeKind),
                typeof(FadeImage),
                new UIPropertyMetadata((sender, e) =>
                {
                    FadeImage s = (FadeImage)sender;
                }));

        public static readonly DependencyProperty MyImageStretchProperty =
            DependencyProperty.Register(nameof(MyImageStretch),
                typeof(Stretch),
                typeof(FadeImage),
                new UIPropertyMetadata((sender, e) =>
                {
                    FadeImage s = (FadeImage)sender;
                    // Applies a new stretch to the displayed image at once; MyAktBild's callback
                    // also reapplies it whenever a picture is set.
                    Image i = s.MyAktBildWithFade;
                    i.Stretch = s.MyImageStretch;
                }));

        public static readonly DependencyProperty MyAktBildProperty =
            DependencyProperty.Register(nameof(MyAktBild),
                typeof(string),
                typeof(FadeImage),
                new UIPropertyMetadata((sender, e) =>
                {
                    FadeImage s = (FadeImage)sender;
                    Image i = s.MyAktBildWithFade;
                    i.Stretch = s.MyImageStretch;
                    // A null or empty path changes nothing: the previous picture stays and the
                    // storyboard is not restarted.
                    if (!string.IsNullOrEmpty(s.MyAktBild))
                    {
                        // Opacity is zeroed before the new source is set, so the picture does not
                        // appear at full opacity before the animation drives it. With no animation
                        // to drive it, the picture keeps its opacity.
                        if (s.MyStoryboard.Children.Count > 0)
                            i.Opacity = 0;
                        // The string must be an absolute URI, because the Uri(string) constructor
                        // throws for a relative path.
                        i.Source =
                            new BitmapImage(new Uri(s.MyAktBild));
                        // Restarts the storyboard. Its animations exist only once a Loaded has run
                        // DefineStoryBoard.
                        s.MyStoryboard.Begin(i);
                    }
                }));

        private static DoubleAnimation ReturnAnimation(TimeSpan ts, double from, double to)
        {
            return new DoubleAnimation
            {
                From = from,
                To = to,
                Duration = new Duration(ts)
            };
        }

        private static void DefineStoryBoard(FadeImage fadeImage)
        {
            // Clearing first keeps repeated Loaded events from stacking duplicate animations in
            // the same storyboard.
            fadeImage.MyStoryboard.Children.Clear();
            TimeSpan tempDuration =
                TimeSpan.FromSeconds(fadeImage.MyToDuration);
            DoubleAnimation fadeInAnimation =
                ReturnAnimation(tempDuration, fadeImage.MyToFrom,
                    fadeImage.MyToTo);
            DoubleAnimation fadeOutAnimation =
                ReturnAnimation(tempDuration, fadeImage.MyOutFrom,
                    fadeImage.MyOutTo);
            PropertyPath propertyPath =
                new PropertyPath(OpacityProperty);

            // These are separate checks on one value, so at most one branch adds children; a kind
            // matching none of them leaves the storyboard empty, and then MyAktBild keeps the
            // picture's current opacity.
            if (fadeImage.MyFadeKindsKind == FadeKind.InFade)
            {
                Storyboard.SetTargetName(fadeInAnimation,
                    fadeImage.MyAktBildWithFade.Name);
                Storyboard.SetTargetProperty(fadeInAnimation, propertyPath);
                fadeImage.MyStoryboard.Children.Add(fadeInAnimation);
            }

            // With the defaults, the fade-in runs from 0 to 2 seconds and the fade-out runs from 1
            // to 3 seconds, so the two animations overlap on Opacity between 1 and 2 seconds.
            if (fadeImage.MyFadeKindsKind == FadeKind.AllFades)
            {
                Storyboard.SetTargetName(fadeInAnimation,
                    fadeImage.MyAktBildWithFade.Name);
                Storyboard.SetTargetProperty(fadeInAnimation, propertyPath);
                // BeginTime shifts the fade-out inside the storyboard's timeline. Its duration
                // still comes from MyToDuration, so it ends at MyOutStartPoint plus MyToDuration.
                fadeOutAnimation.BeginTime = TimeSpan
                    .FromSeconds(
                        fadeImage.MyOutStartPoint);
                // The target is given by name, and it is resolved against the element passed to
                // Begin in MyAktBild's callback.
                Storyboard.SetTargetName(fadeOutAnimation,
                    fadeImage.MyAktBildWithFade.Name);
                Storyboard.SetTargetProperty(fadeOutAnimation, propertyPath);
                fadeImage.MyStoryboard.Children.Add(fadeInAnimation);
                fadeImage.MyStoryboard.Children.Add(fadeOutAnimation);
            }

            if (fadeImage.MyFadeKindsKind == FadeKind.OutFade)
            {
                // For a pure fade-out, opacity stays where it was until BeginTime; when a picture
                // is set, MyAktBild's callback has just set it to 0.
                fadeOutAnimation.BeginTime = TimeSpan.FromSeconds(fadeImage.MyOutStartPoint);
                Storyboard.SetTargetName(fadeOutAnimation,
                    fadeImage.MyAktBildWithFade.Name);
                Storyboard.SetTargetProperty(fadeOutAnimation, propertyPath);
                fadeImage.MyStoryboard.Children.Add(fadeOutAnimation);
            }
        }

        /// <summary>
        /// This is the only place the storyboard gets its animations, so a picture set before this
        /// handler runs is shown without any fade.
        /// </summary>
        private void MyAktBildWithFade_Loaded(object sender, RoutedEventArgs e)
        {
            DefineStoryBoard(this);
        }
    }
}
