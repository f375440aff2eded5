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
            FolderBrowserDialog ofd = new FolderBrowserDialog();
            ofd.Description = "请选择安装路径";
            if (ofd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                if (string.IsNullOrEmpty(ofd.SelectedPath))
                {
                    System.Windows.MessageBox.Show("文件夹路径不能为空", "提示");
                    return;
                }
                else
                {
                    main.savePath = Path.Combine(ofd.SelectedPath, "vellezo");
                }
            }
        }

        private void Label_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            System.Diagnostics.Process.Start("http://www.vellezo.example/about/valnovelTerms.html?from=pc");
        }
    }
}
