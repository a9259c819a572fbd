using System;
using System.IO;
using System.IO.MemoryMappedFiles;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;

namespace LoadingRing
{
    /// <summary>
    /// MainWindow.xaml の相互作用ロジック
    /// </summary>
    public partial class MainWindow : Window
    {
        // Dashes in stroke widths for /type0 (dots), /type1 (one long arc), /type2 (short segments).
        private static readonly string[] Dashes = { "0 2", "16 100", "1 2.5" };

        public MainWindow()
        {
            InitializeComponent();

            this.Ring.StrokeDashArray = DoubleCollection.Parse(Dashes[App.Type]);
            this.ToolTip = App.TipMsg;
            if (App.RingCol != null)
            {
                try
                {
                    this.Ring.Stroke = new SolidColorBrush((Color)ColorConverter.ConvertFromString(App.RingCol));
                }
                catch (Exception)
                {
                    // Text that is no colour keeps the default, as /left does with text that is no number.
                }
            }

            // -1 centres that axis in the work area; Left and Top are always set, so Manual placement holds.
            Rect area = SystemParameters.WorkArea;
            this.WindowStartupLocation = WindowStartupLocation.Manual;
            this.Left = App.LeftPos != -1 ? App.LeftPos : area.Left + (area.Width - this.Width) / 2;
            this.Top = App.TopPos != -1 ? App.TopPos : area.Top + (area.Height - this.Height) / 2;

            // The dispatcher holds a started timer, and shutdown stops it.
            DispatcherTimer timer = new DispatcherTimer { Interval = TimeSpan.FromMilliseconds(500) };
            timer.Tick += Timer_Tick;
            timer.Start();
        }

        private void Timer_Tick(object sender, EventArgs e)
        {
            // Open the caller's memory anew each time, so the ring never holds it.
            try
            {
                using (MemoryMappedFile mem = MemoryMappedFile.OpenExisting(App.MemName))
                using (MemoryMappedViewAccessor view = mem.CreateViewAccessor(0, 1))
                {
                    if (view.ReadByte(0) != 0)
                    {
                        this.Close();
                    }
                }
            }
            catch (FileNotFoundException)
            {
                // The caller has not made the memory yet: keep turning.
            }
        }

        private void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            this.Close();
        }
    }
}
