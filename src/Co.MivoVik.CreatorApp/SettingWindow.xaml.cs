/*
 * Edits the mix folder setting: the box starts with the stored Mixdir, and Save stores the box's
 * text, writes it to the settings file and closes the window.
 */
using System.Windows;

namespace Co.MivoVik.CreatorApp
{
    public partial class SettingWindow : Window
    {
        public SettingWindow()
        {
            InitializeComponent();
            TextMixdir.Text = Properties.Settings.Default.Mixdir;
        }

        private void BtnSave_Click(object sender, RoutedEventArgs e)
        {
            Properties.Settings.Default.Mixdir = TextMixdir.Text;
            Properties.Settings.Default.Save();
            Close();
        }
    }
}
