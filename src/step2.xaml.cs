/*
 * Shows progress while installing: a timer rotates four slides every eight seconds, and setProcess
 * scales the bar width to a percentage. The timer fires on a thread-pool thread, so slide changes
 * are queued to the UI thread, and the constructor makes one change at once so a slide shows
 * before the first tick.
 */
using System;
using System.Threading;
using System.Windows;
using System.Windows.Controls;

using System.Timers;

namespace obteVex
{
    /// <summary>
    /// step2.xaml 的交互逻辑
    /// </summary>
    public partial class step2 : Page
    {
        public MainWindow main;
        public step2(MainWindow main)
        {
            InitializeComponent();
            System.Timers.Timer slideShowTimer = new System.Timers.Timer();
            slideShowTimer.Interval = 8 * 1000;
            slideShowTimer.Elapsed += new ElapsedEventHandler(Timer_Elapsed);
            slideShowTimer.Start();
            // With nowSlideIndex starting at 3, this direct call shows slide1 immediately.
            Timer_Elapsed(null, null);

            this.main = main;
        }
        /// <summary>
        /// Index of the visible slide, 0 to 3; 3 makes the next advance show slide1.
        /// </summary>
        private int nowSlideIndex = 3;
        private void Timer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            // Each branch moves to the next index, wrapping 3 to 0, and shows only that slide; for
            // example index 1 becomes 2 and only slide3 stays visible.
            System.Action action = delegate()
            {
                if (nowSlideIndex == 0)
                {
                    nowSlideIndex = 1;
                    this.slide1.Visibility = Visibility.Collapsed;
                    this.slide2.Visibility = Visibility.Visible;
                    this.slide3.Visibility = Visibility.Collapsed;
                    this.slide4.Visibility = Visibility.Collapsed;
                }
                else if (nowSlideIndex == 1)
                {
                    nowSlideIndex = 2;
                    this.slide1.Visibility = Visibility.Collapsed;
                    this.slide2.Visibility = Visibility.Collapsed;
                    this.slide3.Visibility = Visibility.Visible;
                    this.slide4.Visibility = Visibility.Collapsed;
                }
                else if (nowSlideIndex == 2)
                {
                    nowSlideIndex = 3;
                    this.slide1.Visibility = Visibility.Collapsed;
                    this.slide2.Visibility = Visibility.Collapsed;
                    this.slide3.Visibility = Visibility.Collapsed;
                    this.slide4.Visibility = Visibility.Visible;
                }
                else if (nowSlideIndex == 3)
                {
                    nowSlideIndex = 0;
                    this.slide1.Visibility = Visibility.Visible;
                    this.slide2.Visibility = Visibility.Collapsed;
                    this.slide3.Visibility = Visibility.Collapsed;
                    this.slide4.Visibility = Visibility.Collapsed;
                }
            };
            // WPF elements may only be touched on their UI thread; BeginInvoke queues the change
            // there without blocking the timer thread.
            slide1.Dispatcher.BeginInvoke(action);
        }
        public void setProcess(int value)
        {
            // Width scales linearly: with processValue.Width 400, value 25 gives 25 * 4 = 100, and
            // 0 empties the bar.
            processBody.Width = value * (processValue.Width / 100);
        }
    }
}
