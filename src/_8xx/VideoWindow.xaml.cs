/*
 * Plays a demo video in a window centred over the application's main window, then either loops it
 * or closes when playback ends. When the file is missing or playback fails, an error label
 * replaces the media element.
 */
using System;
using System.IO;
using System.Windows;

namespace TalraVex._8xx
{
    /// <summary>
    /// Interaction logic for VideoWindow.xaml
    /// </summary>
    public partial class VideoWindow : Window
    {
        private bool m_bLoopVideo = false;

        public VideoWindow(string strVideoFileRelativeName, bool bLoopVideo)
        {
            InitializeComponent();
            m_bLoopVideo = bLoopVideo;

            //get application pathname
            String directoryName = Path.GetDirectoryName(System.Reflection.Assembly.GetEntryAssembly().Location);
            // Plain concatenation with no separator added, so the relative name must begin with
            // one: C:\App and \Videos\demo.wmv give C:\App\Videos\demo.wmv.
            String strVideoFile = directoryName + strVideoFileRelativeName;
            //if selected video is not exist, hide MediaELEMENT_DemoVideo
            if (File.Exists(strVideoFile) == false)
            {
                Label_Error.Visibility = Visibility.Visible;
                MediaElement_DemoVideo.Visibility = Visibility.Hidden;
            }
            else
            {
                MediaElement_DemoVideo.Source = new Uri(strVideoFile);
            }

            //calculate window position
            Application app = Application.Current;
            Window mainWin = app.MainWindow;
            double LeftPadding = 190;
            // Centres the window over the main window, then shifts it 190 units right: a main
            // window at Left 100 and 1000 wide with a 600-wide video window gives 190 + 100 + 200
            // = 490.
            Left = LeftPadding + mainWin.Left + (mainWin.ActualWidth - this.Width)/2;
            Top = mainWin.Top + (mainWin.ActualHeight - this.Height) / 2;
        }

        private void MediaElement_DemoVideo_MediaEnded(Object sender, RoutedEventArgs e)
        {
            if (m_bLoopVideo == true)
            {
                // Rewinding to zero keeps the window open for another pass instead of closing.
                MediaElement_DemoVideo.Position = TimeSpan.Zero;
            }
            else
            {
                Close();
            }
        }

        private void MediaElement_DemoVideo_MediaFailed(object sender, ExceptionRoutedEventArgs e)
        {
            Label_Error.Visibility = Visibility.Visible;
            MediaElement_DemoVideo.Visibility = Visibility.Hidden;
        }
    }
}
