using System.Windows;

namespace Co.MivoVik.CreatorApp
{
    public partial class App : Application
    {
    }
}
