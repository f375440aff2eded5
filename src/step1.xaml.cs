/*
 * Shows the first installer page: its button calls MainWindow.goStep("2"), which starts the
 * install, and a folder picker may first replace MainWindow.savePath.
 */
using System.IO;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Diagnostics;
using System.Windows.Forms;

namespace obteVex
{
    /// <summary>
    /// step1.xaml 的交互逻辑
    /// </summary>
    public partial class step1 : Page
    {
        public MainWindow main;
        public step1(MainWindow main)
        {
            InitializeComponent();
            this.main = main;
        }
        private void button1_Click(object sender, RoutedEventArgs e)
        {
            main.goStep("2");
        }
        private void Label_MouseDown(object sender, MouseButtonEventArgs e)
        {
            FolderBrowserDialog folderDialog = new FolderBrowserDialog();
            folderDialog.Description = "请选择安装路径";
            // Cancelling keeps the previous savePath; a chosen folder gets the same fixed
            // subfolder name as the default path appended to it.
            if (folderDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                if (string.IsNullOrEmpty(folderDialog.SelectedPath))
                {
                    System.Windows.MessageBox.Show("文件夹路径不能为空", "提示");
                    return;
                }
                else
                {
                    main.savePath = Path.Combine(folderDialog.SelectedPath, "vellezo");
                }
            }
        }

        private void Label_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Passes the terms page address to Process.Start, which opens it through the shell.
            System.Diagnostics.Process.Start("http://www.vellezo.example/about/valnovelTerms.html?from=pc");
        }
    }
}
