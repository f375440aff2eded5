/*
 * Runs a three-page installer: the constructor builds the pages once, shows the first and sets a
 * default target folder under the Program Files path. goStep places a page in the frame and sets
 * the close button; entering page 2 starts startSetup on a background thread. startSetup writes
 * the embedded 7za.exe, fetches the archive URL, streams the archive to disk while reporting
 * percent to page 2, extracts it, adds a Programs shortcut, deletes the temporary files and moves
 * to page 3. Any failure shows an error box and closes the window.
 */
using System;
using System.IO;
using System.Diagnostics;
using System.Security.Principal;
using System.Threading;
using System.Net;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Navigation;

namespace obteVex
{
    /// <summary>
    /// MainWindow.xaml 的交互逻辑
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Created once in the constructor; goStep places these same instances in the frame.
        /// </summary>
        public step1 step1;
        public step2 step2;
        public step3 step3;

        /// <summary>
        /// Install target folder; step1's folder picker may replace it, and startSetup and step3
        /// build their file paths from it, so it must be final before goStep("2").
        /// </summary>
        public string savePath;
        public MainWindow()
        {
            InitializeComponent();
            if (IsAdministrator() == false)
            {
                MessageBox.Show("请使用管理员模式运行!(在安装包程序上右键-以管理员身份运行)", "提示", MessageBoxButton.OK, MessageBoxImage.Hand);
                Close();
            }
            step1 = new step1(this);
            step2 = new step2(this);
            step3 = new step3(this);

            // Pages change only through goStep, so the frame's own back/forward bar is hidden.
            this.setupBody.NavigationUIVisibility = NavigationUIVisibility.Hidden;

            goStep("1");
            // The user can pick a folder or press continue only after the constructor returns, so
            // this default is in place first.
            savePath = System.Environment.GetEnvironmentVariable("ProgramFiles") + "\\vellezo";
        }
        #region 界面移动
        private void Window_DragHandler(object sender, MouseButtonEventArgs e)
        {
            // DragMove throws when the primary mouse button is not pressed, so any exception is
            // dropped and the window stays put.
            try
            {
                this.DragMove();
            }
            catch { }
        }
        #endregion
        /// <summary>
        /// Values other than "1", "2" and "3" change nothing. Close is disabled only while page 2
        /// is shown, that is while the setup thread runs.
        /// </summary>
        public void goStep(string index)
        {
            if (index == "1")
            {
                setupBody.Content = step1;
                this.close_btn.IsEnabled = true;
                this.close_btn.Opacity = 1;
            }
            else if (index == "2")
            {
                setupBody.Content = step2;
                this.close_btn.IsEnabled = false;
                this.close_btn.Opacity = 0.5;
                // Resets the bar to zero before the download begins.
                step2.setProcess(0);

                // startSetup runs off the UI thread, so each UI change inside it goes through
                // Dispatcher.Invoke.
                Thread setupThread = new Thread(new ThreadStart(startSetup));
                setupThread.Start();
            }
            else if (index == "3")
            {
                setupBody.Content = step3;
                this.close_btn.IsEnabled = true;
                this.close_btn.Opacity = 1;
            }
        }

        private void startSetup()
        {
            try
            {
                System.IO.Directory.CreateDirectory(savePath);//创建目录

                // Written into savePath because the extraction step launches it by bare name with
                // savePath as the working directory.
                FileStream zip = new FileStream(savePath + "\\7za.exe", FileMode.Create);
                byte[] b = Properties.Resources._7za;
                zip.Write(b, 0, b.Length);
                zip.Flush();
                zip.Close();


                this.Dispatcher.Invoke(new Action(() => { step2.state.Content = "正在下载安装包.."; }));
                WebClient wc = new WebClient();
                // The response body is used unchanged as the archive's URL.
                string url = wc.DownloadString("http://www.vellezo.example/index/get-pc-download");
                int percent = 0;//进度百分比
                string savePathName = savePath + "\\setup.7z";

                try
                {
                    HttpWebRequest myrq = (HttpWebRequest)HttpWebRequest.Create(url);

                    using HttpWebResponse myrp = (HttpWebResponse)myrq.GetResponse();
                    long totalBytes = myrp.ContentLength;
                    using Stream st = myrp.GetResponseStream();
                    using Stream so = new FileStream(savePathName, FileMode.Create);
                    long totalDownloadedByte = 0;
                    byte[] by = new byte[1024];
                    int osize = st.Read(by, 0, by.Length);
                    while (osize > 0)
                    {
                        totalDownloadedByte = osize + totalDownloadedByte;
                        System.Windows.Forms.Application.DoEvents();
                        so.Write(by, 0, osize);
                        osize = st.Read(by, 0, by.Length);
                        // ContentLength is -1 when the server sends no length, which shows 0.
                        // Example: 512,000 of 2,048,000 bytes gives 0.25 * 100 = 25.
                        percent = totalBytes > 0 ? (int)(((float)totalDownloadedByte / totalBytes) * 100) : 0;//服务器未给出长度时不显示进度
                        // Invoke waits for the UI thread, so the text shows this iteration's
                        // percent.
                        this.Dispatcher.Invoke(new Action(() => { step2.state.Content = "正在下载安装包(" + percent + "%).."; }));
                        this.Dispatcher.Invoke(new Action(() => { step2.setProcess(percent); }));
                    }
                    so.Close();
                    st.Close();
                }
                catch (System.Exception)
                {
                    throw;
                }

                this.Dispatcher.Invoke(new Action(() => { step2.state.Content = "正在安装.."; }));
                // "x" extracts with folder paths kept and -aoa overwrites existing files without
                // asking, so a repeat install over the same folder does not stop on a prompt.
                Process unzip = Process.Start(new ProcessStartInfo()
                {
                    WorkingDirectory = savePath,
                    FileName = "7za.exe",
                    Arguments = "x setup.7z -aoa",
                    WindowStyle = ProcessWindowStyle.Hidden
                });
                unzip.WaitForExit();
                // A non-zero exit code is turned into an exception so the outer catch reports it.
                if (unzip.ExitCode != 0)
                {
                    throw new Exception("解压失败");
                }

                this.Dispatcher.Invoke(new Action(() => { step2.state.Content = "正在创建快捷方式.."; }));
                Shortcut.CreateProgramsShortcut(savePath + "\\vellezo.exe", "tortato", "tortato", savePath + "\\vellezo.exe", null);

                //尝试删除临时文件
                try
                {
                    // A failed delete is ignored; the install still counts as finished.
                    System.IO.File.Delete(savePath + "\\setup.7z");
                    System.IO.File.Delete(savePath + "\\7za.exe");
                }
                catch (System.Exception) { }
                this.Dispatcher.Invoke(new Action(() => { goStep("3"); }));
            }
            catch (System.Exception)
            {
                // Reached by any failure above, including the rethrown download error.
                MessageBox.Show("安装出现错误,请重新启动安装程序或直接登录www.vellezo.example在线使用", "提示", MessageBoxButton.OK, MessageBoxImage.Hand);
                this.Dispatcher.Invoke(new Action(() => { Close(); }));
            }
        }

        private void close_btn_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // The dialog result's name is compared with "Yes"; any other answer keeps the window
            // open.
            if (MessageBox.Show("是否退出安装?", "提示", MessageBoxButton.YesNo, MessageBoxImage.Question).ToString() == "Yes")
            {
                Close();
            }
        }

        private void minimize_btn_MouseDown(object sender, MouseButtonEventArgs e)
        {
            this.WindowState = WindowState.Minimized;
        }


        /// <summary>
        /// True only when the current Windows identity is in the built-in Administrators role;
        /// under UAC an account that is not elevated returns false.
        /// </summary>
        public bool IsAdministrator()
        {
            WindowsIdentity current = WindowsIdentity.GetCurrent();
            WindowsPrincipal windowsPrincipal = new WindowsPrincipal(current);
            return windowsPrincipal.IsInRole(WindowsBuiltInRole.Administrator);
        }
    }
}
