/*
 * Main window of a map tool: the user picks a .yrm or .mpr file, then either renders it to a PNG
 * preview or opens it in the map editor. The chosen path is kept only as the Content of the
 * LinkFile label, which both the render and open buttons read. Rendering needs the Mixdir setting,
 * so an empty Mixdir opens the settings dialog instead. A render runs on a background task:
 * BtnLoad is disabled while it works, and ExecuteRenderer re-enables it on the UI thread whether
 * the render succeeds or fails.
 */
using CNCMaps.Engine;
using CNCMaps.Shared;
using NLog;
using System;
using System.IO;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Co.MivoVik.CreatorApp
{
    /// <summary>
    /// MainWindow.xaml 的交互逻辑
    /// </summary>
    public partial class MainWindow : Window
    {
        private static Logger _logger = LogManager.GetCurrentClassLogger();
        public MainWindow()
        {
            // Picks which settings store to use. A gui_settings.xml in the current working
            // directory wins; otherwise the path under the user's local application data folder is
            // used. A failure is only logged, and the window still initializes.
            try
            {
                //检查当前目录是否有gui_settings.xml文件
                var NewSettingsKey = "";
                if (File.Exists("gui_settings.xml"))
                {
                    NewSettingsKey= "gui_settings.xml";
                }
                else
                {
                    NewSettingsKey = Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "MivoVik"), "gui_settings.xml");
                }
                 
                Properties.Settings.Default.SettingsKey = NewSettingsKey;
            }
            catch (Exception ex)
            {
                _logger.Error(ex.Message);
            }
            InitializeComponent();

        }

        /// <summary>
        /// Cancelling the dialog leaves the earlier path in LinkFile unchanged.
        /// </summary>
        private void BtnLoad_Click(object sender, RoutedEventArgs e)
        {
            Microsoft.Win32.OpenFileDialog MapDialog = new Microsoft.Win32.OpenFileDialog();
            MapDialog.Filter = "(*.yrm,*.mpr)|*.yrm;*.mpr";
            if(MapDialog.ShowDialog().Value == true && !String.IsNullOrEmpty(MapDialog.FileName))
            {
                LinkFile.Content = MapDialog.FileName;
            }
          
        }
        /// <summary>
        /// Runs on the background task started by BtnBuildImage_Click, so every UI update goes
        /// through the Dispatcher. It returns true only when the engine reports OK.
        /// </summary>
        private bool ExecuteRenderer(string inputFilename,string outputFilename)
        {
            RenderEngine Engine = new RenderEngine();

            RenderSettings settings = new RenderSettings();
            settings.InputFile = inputFilename;
            settings.OutputFile = outputFilename;
            settings.PNGQuality = 10; 
            settings.SavePNG = true;
            settings.SizeMode = SizeMode.EntireMap;
            settings.Engine = EngineType.AutoDetect;
            // Uses the mix directory from settings, which BtnBuildImage_Click has already checked
            // is not empty.
            settings.MixFilesDirectory = Properties.Settings.Default.Mixdir;
            // Settings must be applied before Execute runs.
            Engine.ConfigureFromSettings(settings);
            string msg = "";
            try
            {

                switch (Engine.Execute().EngineResult)
                {
                    case EngineResult.OK:
                        // On success the viewer opens at outputFilename with ".png" appended, and
                        // the button is restored inside the same UI-thread call.
                        System.Windows.Application.Current.Dispatcher.Invoke(() =>
                        {
                            ImageViewWindow view = new ImageViewWindow()
                            {
                                ImageFile = outputFilename + ".png",
                                WindowStartupLocation = WindowStartupLocation.CenterOwner
                            };
                            view.Show();
                            BtnLoad.IsEnabled = true;
                            BtnLoad.Content = "选择";
                        });
                        return true;
                    case EngineResult.UNKNOWN_EXCEPTION:
                        msg = "Unknown exception.";
                        break;
                    case EngineResult.TEA_INI_FAIL:
                        msg = "Theater loading failed. Please make sure the mix directory is correct and that the required expansion packs are installed if they are required for the map you want to render.";
                        break;
                    case EngineResult.RULES_INI_FAIL:
                        msg = "Rules loading failed. Please make sure the mix directory is correct and that the required expansion packs are installed if they are required for the map you want to render.";
                        break;
                }
            }
            catch (Exception ex)
            {
                msg = ex.Message;
            }
            // Reached for the listed failure results and when Execute throws; the message is shown
            // and the button is restored.
            System.Windows.Application.Current.Dispatcher.Invoke(() =>
            {
                MessageBox.Show(msg);
                BtnLoad.IsEnabled = true;
                BtnLoad.Content = "选择";
            });
            return false;
        }

        private void LinkAbout_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            AboutWindow window = new AboutWindow()
            {
                Owner = this,
                WindowStartupLocation = WindowStartupLocation.CenterOwner
            };
            window.ShowDialog();
        }

        private void LinkSetting_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            ShowSetting();
          
        }

        private void BtnBuildImage_Click(object sender, RoutedEventArgs e)
        {

            // Without a mix directory the settings dialog opens and the click ends there, so the
            // user must press the button again to render.
            if (Properties.Settings.Default.Mixdir == "")
            {
                ShowSetting();
                return;
            }
            // Locks the load button while a render is running.
            System.Windows.Application.Current.Dispatcher.Invoke(() =>
            {
                BtnLoad.IsEnabled = false;
                BtnLoad.Content = "正在转换中...";
             
            });
            // The label is read here on the UI thread because the task below must not touch
            // controls.
            var filename = LinkFile.Content.ToString();
            new Task(() => {
                try
                {
                    // Each render writes into a temp folder next to the executable, named by local
                    // time to the second (14 digits from the format string).
                    var outputdir = AppDomain.CurrentDomain.BaseDirectory + "\\temp";
                    if (!Directory.Exists(outputdir))
                    {
                        Directory.CreateDirectory(outputdir);
                    }

                    ExecuteRenderer(filename, outputdir + "\\" + DateTime.Now.ToString("yyyyMMddHHmmss"));
                }
                catch (Exception ex)
                {
                    System.Windows.Application.Current.Dispatcher.Invoke(() =>
                    {
                        MessageBox.Show(ex.Message);
                        BtnLoad.IsEnabled = true;
                        BtnLoad.Content = "选择";
                    });
                }
            }).Start();
            
        }

        /// <summary>
        /// Hands the selected path to the editor window, shows it, then closes this window.
        /// </summary>
        private void BtnOpen_Click(object sender, RoutedEventArgs e)
        {
          
           
            MapEditorWindow window = new MapEditorWindow();
            window.FilePath = LinkFile.Content.ToString();
            window.Show();
            Close();
        }

        /// <summary>
        /// Prompts for settings at startup when no mix directory has been set.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            if(Properties.Settings.Default.Mixdir == "")
            {
                ShowSetting();
            }
           
        }
        /// <summary>
        /// Modal and owned by this window, so the calling method waits until the dialog is closed.
        /// </summary>
        private void ShowSetting()
        {
            SettingWindow window = new SettingWindow()
            {
                Owner = this,
                WindowStartupLocation = WindowStartupLocation.CenterOwner
            };
            window.ShowDialog();
        }
    }
}
