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
        public MainWindow m;
        public step3(MainWindow main)
        {
            InitializeComponent();
            this.m = main;
        }

        private void button1_Click(object sender, RoutedEventArgs e)
        {
            if (addToFavorite.IsChecked == true)
            {
                Shortcut.AddFavorites("http://www.vellezo.example", "tortato", null, AppDomain.CurrentDomain.BaseDirectory + "favicon.ico",null);
            }
            if (addDesktop.IsChecked == true)
            {
                Shortcut.CreateShortcut(Shortcut.GetDeskDir() + "\\tortato.lnk", m.savePath + "\\vellezo.exe", Shortcut.GetDeskDir(), "tortato", m.savePath + "\\vellezo.exe");
            }
            Process.Start(m.savePath + "\\vellezo.exe");
            m.Close();
        }
    }
}
