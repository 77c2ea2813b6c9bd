/*
 * Keeps a topmost window that the user can drag, resize, maximize or restore, and saves its
 * position a few seconds after any such change. Each move, size, state or key handler starts one
 * shared DispatcherTimer only if it is not already running, and the timer's tick saves through
 * WindowCommon and then stops. On load the saved position is restored, or, with Ctrl held, cleared
 * and replaced by a fixed layout, and then the view model's initialization command runs.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using System;
using Small_DisplayTS.Helpers;
using Small_DisplayTS.ViewModels;

namespace Small_DisplayTS
{
    /// <summary>
    /// Interaktionslogik für MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Gives one save per burst of changes, five seconds after the first change of the burst,
        /// because the handlers never restart a running timer.
        /// </summary>
        private readonly DispatcherTimer _movedTimer;

        public MainWindow()
        {
            InitializeComponent();
            Name = "SmallDisplayTSWindow";
            Title = Name;
            // Created stopped; each handler below sets the interval to five seconds before
            // starting it.
            _movedTimer = new DispatcherTimer
            {
                Interval = new TimeSpan(0, 0, 15)
            };
            _movedTimer.Tick += WriteWindowPos;
            Topmost = true;

            this.MyTabControl.SelectedIndex = 0;
        }

        private void WriteWindowPos(object sender, EventArgs e)
        {
            Dispatcher.CurrentDispatcher.BeginInvoke(new Action(() =>
            {
                WindowCommon.SaveWindowPos(this);
                // Stopping here makes the save one-shot until the next change starts the timer
                // again.
                _movedTimer.Stop();
            }));
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            Properties.Settings.Default.Save();
            base.OnClosing(e);
        }

        private void SmallCustomerDisplay_Loaded(object sender, RoutedEventArgs e)
        {
            // Holding Ctrl while the window loads deletes the stored registry keys and puts the
            // window at 600 by 480 in the screen's top-left corner instead of restoring its saved
            // place.
            if (Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl))
            {
                RegistryCommon.DeleteAllRegistryKeysFromSubKey();
                this.Height = 480;
                this.Width = 600;
                this.Top = 0;
                this.Left = 0;
                this.WindowState = WindowState.Normal;
            }
            else
            {
                WindowCommon.SetWindowPos(sender);
            }
            ((MainWindowViewModel)DataContext).StartInitializing.Execute(null);
        }

        private void Grid_MouseMove(object sender, MouseEventArgs e)
        {
            // On the tab at index 5, mouse moves never drag the window.
            if (MyTabControl.SelectedIndex == 5) return;
            if (e.LeftButton == MouseButtonState.Pressed)
            {
                // DragMove returns only once the mouse button is released, so the timer starts
                // after the drag ends.
                DragMove();
                if (!_movedTimer.IsEnabled)
                {
                    _movedTimer.Interval = new TimeSpan(0, 0, 0, 5);
                    _movedTimer.Start();
                }
            }
        }

        private void Grid_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            //Minimieren / Maximieren
            if (Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl))
            {
                // With Ctrl held, a single click restores the window and any multi-click maximizes
                // it.
                if (e.ClickCount == 1)
                {
                    WindowState = WindowState.Normal;
                    if (!_movedTimer.IsEnabled)
                    {
                        _movedTimer.Interval = new TimeSpan(0, 0, 0, 5);
                        _movedTimer.Start();
                    }
                }
                else
                {
                    WindowState = WindowState.Maximized;
                    if (!_movedTimer.IsEnabled)
                    {
                        _movedTimer.Interval = new TimeSpan(0, 0, 0, 5);
                        _movedTimer.Start();
                    }
                }
            }
        }

        private void SmallCustomerDisplay_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            // When one change raises both a size and a state event, the enabled check keeps it to
            // a single timer start.
            if (!_movedTimer.IsEnabled)
            {
                _movedTimer.Interval = new TimeSpan(0, 0, 0, 5);
                _movedTimer.Start();
            }
        }

        private void SmallCustomerDisplay_StateChanged(object sender, EventArgs e)
        {
            if (!_movedTimer.IsEnabled)
            {
                _movedTimer.Interval = new TimeSpan(0, 0, 0, 5);
                _movedTimer.Start();
            }
        }

        /// <summary>
        /// Maximieren
        /// </summary>
        private void Window_KeyDown(object sender, KeyEventArgs e)
        {
            // Only the left Ctrl and left Shift keys count, and any state other than Normal,
            // Minimized included, goes back to Normal.
            if (e.Key == Key.F12 && Keyboard.IsKeyDown(Key.LeftCtrl) && Keyboard.IsKeyDown(Key.LeftShift))
            {
                if (WindowState == WindowState.Normal)
                    WindowState = WindowState.Maximized;
                else
                    WindowState = WindowState.Normal;
                if (!_movedTimer.IsEnabled)
                {
                    _movedTimer.Interval = new TimeSpan(0, 0, 0, 5);
                    _movedTimer.Start();
                }
            }
        }
    }
}
