/*
 * Displays the image file named by ImageFile. The caller must set ImageFile before the window
 * loads, because Window_Loaded turns it into a Uri for the bitmap source.
 */
using System;
using System.Windows;
using System.Windows.Media.Imaging;

namespace Co.MivoVik.CreatorApp
{
    public partial class ImageViewWindow : Window
    {
        public string ImageFile { get; set; }

        public ImageViewWindow()
        {
            InitializeComponent();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            ImageMap.Source = new BitmapImage(new Uri(ImageFile));
        }
    }
}
