/*
 * Plain-text editor for a file whose path the caller sets in FilePath before showing the window.
 * Loading titles the window with the path and reads the whole file into the text box. Save
 * overwrites the file with the box's text.
 */
using System;
using System.IO;
using System.Windows;

namespace Co.MivoVik.CreatorApp
{
    public partial class MapEditorWindow : Window
    {
        public string FilePath { get; set; }

        public MapEditorWindow()
        {
            InitializeComponent();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            Title = FilePath;
            try
            {
                // On a read error the message is shown and the window stays open with an empty
                // box, so a later Save writes whatever the box then holds.
                TextMap.Text = File.ReadAllText(FilePath);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void BtnSave_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                File.WriteAllText(FilePath, TextMap.Text);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
    }
}
