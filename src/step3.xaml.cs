/*
 * Shows the final page: its button adds a favorite and a desktop shortcut when their boxes are
 * checked, then starts the installed executable from MainWindow.savePath and closes the installer.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Diagnostics;

namespace obteVex
{
    /// <summary>
    /// step3.xaml 的交互逻辑
    /// </summary>
    public partial class step3 : Page
    {
        public MainWindow main;
        public step3(MainWindow main)
        {
            InitializeComponent();
            this.main = main;
        }

        private void button1_Click(object sender, RoutedEventArgs e)
        {
            // IsChecked is a nullable bool, so comparing with true treats an unset box as
            // unchecked.
            if (addToFavorite.IsChecked == true)
            {
                Shortcut.AddFavorites("http://www.vellezo.example", "tortato", null, AppDomain.CurrentDomain.BaseDirectory + "favicon.ico",null);
            }
            if (addDesktop.IsChecked == true)
            {
                Shortcut.CreateShortcut(Shortcut.GetDeskDir() + "\\tortato.lnk", main.savePath + "\\vellezo.exe", Shortcut.GetDeskDir(), "tortato", main.savePath + "\\vellezo.exe");
            }
            Process.Start(main.savePath + "\\vellezo.exe");
            main.Close();
        }
    }
}
