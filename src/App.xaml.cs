/*
 * Holds app-wide static state and, when constructed, shows a message and exits if another process
 * with the same name is already running.
 */
using MyMCBBS.Classes;
using System.Diagnostics;
using System.Windows;

namespace MyMCBBS
{
    /// <summary>
    /// App.xaml 的交互逻辑
    /// </summary>
    public partial class App : Application
    {
        internal static PostsOperator PostsOperator;
        internal static int Version = 81;
        internal static Settings Settings = new Settings();
        internal static System.Windows.Forms.NotifyIcon NotifyIcon = new System.Windows.Forms.NotifyIcon();




        public App():base()
        {
            // The name lookup includes this process itself, so a count above one means another
            // instance exists.
            if (Process.GetProcessesByName(Process.GetCurrentProcess().ProcessName).Length > 1)
            {
                MessageBox.Show("MyMCBBS已启动，请检测任务栏");
                System.Environment.Exit(0);
            }
        }

    }
}
