using System.Windows;

namespace Simplify_Suite_Logging;

public partial class App : Application
{
}
