/*
 * Shows an about dialog whose label gives the running assembly's version after a Chinese prefix,
 * and closes when OK is clicked.
 */
using System.Reflection;
using System.Windows;

namespace Co.MivoVik.CreatorApp
{
    public partial class AboutWindow : Window
    {
        public AboutWindow()
        {
            InitializeComponent();
            LabelVersion.Content = "版本 " + Assembly.GetExecutingAssembly().GetName().Version;
        }

        private void BtnOk_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
