/*
 * Shows a feedback window that checks an email address and a description, can bundle logs and up
 * to two chosen images into a zip, and sends everything through a mail call on a background task.
 * The chosen image paths live in imgNameFileList. AddImg_Click and the two label-click handlers
 * edit that list, and RefreshImgName mirrors it into the labels and the add button. On submit, the
 * task stages files in a FeedBackLog folder under the log path, zips them with
 * FeedBackCreateZipFile, deletes the folder, and reports the result on the UI thread.
 */
using CommonRegister.Helpers;
using CommonRegister.HelpersInternal;
using CommonRegister.ViewModels;
using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using ICSharpCode.SharpZipLib.Zip;

namespace CommonRegister.Views
{
    /// <summary>
    /// Interaction logic for FeedBackView.xaml
    /// </summary>
    public partial class FeedBackView : Window
    {
        /// <summary>
        /// _pid is passed to SendMail, _info goes into the mail body, and _language decides whether
        /// the progress dialog is laid out right-to-left.
        /// </summary>
        public int _pid;
        public CultureInfo _language;
        public string _info;

        /// <summary>
        /// Holds up to two distinct image paths in the order they were chosen; index 0 is the
        /// oldest.
        /// </summary>
        ArrayList imgNameFileList;

        /// <summary>
        /// Paths currently shown in the first and second labels, so the click handlers know which
        /// list entry to remove.
        /// </summary>
        string imgNameFilePath1;
        string imgNameFilePath2;
        public ScrollViewer ScrollViewer { get; set; }

        public FeedBackView(CultureInfo culture, int pid, string info)
        {
            InitializeComponent();

            _language = culture;
            _pid = pid;
            _info = info;
            imgNameFileList = new ArrayList();

            ResourceDictionaryHelper.SetFontFamilyForWindow(this);
        }

        private void Btn_close_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void TitleBarGrid_MouseDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // DragMove throws when the left mouse button is not pressed, for example on a
                // right-click in the title bar; the empty catch ignores that.
                this.DragMove();
            }
            catch
            {

            }
        }

        private static bool IsEmail(string email)
        {
            if (string.IsNullOrEmpty(email))
                return false;

            // Trimming first lets addresses typed with leading or trailing spaces pass the check.
            email = email.Trim();

            var regex = new Regex("^[a-zA-Z0-9_\\-|\\.\\+]+@[a-zA-Z0-9-]+(\\.[a-zA-Z0-9-]+)*\\.([a-zA-Z]{2,4})$", RegexOptions.IgnoreCase);
            return regex.IsMatch(email);
        }

        private void Btn_Submit_Click(object sender, RoutedEventArgs e)
        {
            Brush errorBrush = (Brush)new BrushConverter().ConvertFromString("#DC143C");

            // Each field is marked on its own, so both errors can show at once; an invalid email
            // is also cleared from the box.
            if (!IsEmail(emailTbox.Text) || string.IsNullOrEmpty(descriptionTxt.Text))
            {
                if (!IsEmail(emailTbox.Text))
                {
                    emailTbox.BorderBrush = errorBrush;
                    emailTbox.Text = "";
                    enterEmailErrorTxt.Visibility = Visibility.Visible;
                }
                else
                {
                    emailTbox.BorderBrush = Brushes.Transparent;
                    enterEmailErrorTxt.Visibility = Visibility.Hidden;
                }

                if (string.IsNullOrEmpty(descriptionTxt.Text))
                {
                    descriptionTxt.BorderBrush = errorBrush;
                }
                else
                {
                    descriptionTxt.BorderBrush = Brushes.Transparent;
                }
                return;
            }

            // Reaching here means both checks passed, so error markings left from an earlier
            // attempt are removed.
            enterEmailErrorTxt.Visibility = Visibility.Hidden;
            emailTbox.BorderBrush = Brushes.Transparent;
            descriptionTxt.BorderBrush = Brushes.Transparent;

            bool isSent = false;
            // Control values are read here on the UI thread because the background task below must
            // not touch WPF controls.
            string emailText = emailTbox.Text;
            
            string contentText="";

                contentText = "环境："+environmentTxt.Text
                    +"\n问题描述："+descriptionTxt.Text
                    + "\nPID：" + _info;

            // Submit stays disabled until the dispatcher callback in the finally block re-enables
            // it, which blocks duplicate sends.
            btn_Submit.IsEnabled = false;

            FeedbackDialogMessageBox dialogMessageBox = new FeedbackDialogMessageBox(CommonRegister.HelpersInternal.FeedBackState.IsSending);
            dialogMessageBox.DataContext = MainViewModel.Instance;

            if (_language.TwoLetterISOLanguageName == "ar")
            {
                dialogMessageBox.FlowDirection = FlowDirection.RightToLeft;
            }
            dialogMessageBox.Owner = this;

            bool isLogChecked = logsCheckBox.IsChecked.Value;

            // The task starts before ShowDialog below. While the modal dialog runs its own message
            // loop, the task's Dispatcher.Invoke can still reach the UI thread.
            Task.Factory.StartNew(() =>
            {
                System.Threading.Thread.Sleep(100);
                isSent = false;
                try
                {
                    string logName = null;
                    // If CompressLog is not set, logpath is null and Path.Combine throws; the
                    // catch logs it and isSent stays false, so the failure message is shown.
                    string logpath = CommonUrlAction.CompressLog?.Invoke();
                    string path = Path.Combine(logpath, "FeedBackLog");
                    // Clearing the staging folder first keeps files from an earlier attempt out of
                    // the new zip.
                    if (Directory.Exists(path))
                    {
                        Directory.Delete(path, true);
                    }

                    // There are three outcomes. With logs checked, the zip holds the log archive
                    // plus any images. Without logs but with images, it holds only the images.
                    // With neither, logName stays null.
                    if (isLogChecked)//压缩日志文件
                    {
                        new DirectoryInfo(logpath).CreateSubdirectory("FeedBackLog");
                        // Copies the existing log archive (.zip; CopyFile filters by extension)
                        // into the staging folder.
                        // FeedBackCreateZipFile then replaces that archive in logpath with a new
                        // one built from the folder, so the old archive ends up nested inside the
                        // new zip.
                        FeedBackHelper.CopyFile(logpath, path, ".zip");

                        //复制图片
                        if (imgNameFileList.Count > 0)
                        {
                            // Images are renamed by position, so C:\a\x.png and D:\y.jpg become
                            // 图1.png and 图2.jpg in the staging folder, overwriting any file of the
                            // same name.
                            int picNumber = 1;
                            foreach (var item in imgNameFileList)
                            {
                                File.Copy(item.ToString(), String.Format("{0}\\图{1}{2}", path, picNumber, Path.GetExtension(item.ToString())), true);
                                picNumber++;
                            }
                        }

                        // Writes logpath + "/SmartTouchLog.zip", which is the same path assigned
                        // to logName on the next line.
                        FeedBackCreateZipFile(path, logpath);
                        logName = logpath + "/SmartTouchLog.zip";

                    }
                    else if (imgNameFileList.Count > 0)
                    {
                        new DirectoryInfo(logpath).CreateSubdirectory("FeedBackLog");
                        int picNumber = 1;
                        foreach (var item in imgNameFileList)
                        {
                            File.Copy(item.ToString(), String.Format("{0}\\图{1}{2}", path, picNumber, Path.GetExtension(item.ToString())), true);
                            picNumber++;
                        }
                        FeedBackCreateZipFile(path, logpath);
                        logName = logpath + "/SmartTouchLog.zip";
                    }

                    // Only the staging folder is removed; the zip stays in logpath for SendMail to
                    // attach.
                    if (Directory.Exists(path))
                    {
                        Directory.Delete(path, true);
                    }
                    
                    isSent = DllWrapper.FeedBack.FeedBack.SendMail(_pid, emailText, contentText, logName);
                }
                catch (Exception ex)
                {
                    // Any exception leaves isSent false, so the user sees the failure message.
                    LogHelper.WriteExceptionLog("Send feedback mail exception：", ex);
                }
                finally
                {
                    // Runs whether the send succeeded or failed. On success the window is hidden
                    // rather than closed before the success message shows, and submit is
                    // re-enabled in both cases.
                    Application.Current.Dispatcher.Invoke(() =>
                    {
                        try
                        {
                            if (isSent)
                            {
                                this.Hide();
                                dialogMessageBox.FeedBackMessageBox(CommonRegister.HelpersInternal.FeedBackState.SendSuccess);
                            }
                            else
                                dialogMessageBox.FeedBackMessageBox(CommonRegister.HelpersInternal.FeedBackState.SendFailed);
                        }
                        catch
                        {
                        }
                        btn_Submit.IsEnabled = true;
                    });
                }

            });

            // Blocks the click handler until the user closes the dialog; the result reaches the
            // dialog through FeedBackMessageBox from the task.
            dialogMessageBox.ShowDialog();
        }

        //使用SharpZipLib库压缩文件夹互(zip文件）
        void FeedBackCreateZipFile(string filesPath, string targetPath)
        {
            // Zips only the top-level files of filesPath into targetPath/SmartTouchLog.zip. A
            // missing source folder is only logged, and no zip is written.
            if (!Directory.Exists(filesPath))
            {
                LogHelper.WriteLog("FeedBackCreateZipFile filesPath Save path does not exist:" + filesPath);
                return;
            }

            // The leading slash is needed because the name is joined to targetPath by plain
            // concatenation, not Path.Combine.
            string ZipFileName = "/SmartTouchLog.zip";
            string target = targetPath + ZipFileName;
            // Deleting an existing archive first means a leftover zip is never appended to.
            if (File.Exists(target))
            {
                File.Delete(target);
            }

            try
            {
                string[] filenames = Directory.GetFiles(filesPath);  //选中文件夹下的所有文件（不包括子文件）
                using (ZipOutputStream zipStream = new ZipOutputStream(File.Create(target)))
                {
                    // Level 9 is the strongest compression SharpZipLib offers, which costs CPU
                    // time for a smaller attachment.
                    zipStream.SetLevel(9); // 设置压缩级别9

                    // A 51200-byte buffer copies a 120000-byte file in reads of 51200, 51200 and
                    // 17600 bytes. The fourth read returns 0 and ends the loop after a zero-length
                    // write.
                    byte[] buffer = new byte[1024 * 50];

                    foreach (string file in filenames)
                    {

                        //打开压缩文件
                        ZipEntry entry = new ZipEntry(Path.GetFileName(file));  //Path.GetFileName 获取指定路径字符串的文件名和扩展名        

                        // Entries are stamped with the current time, not each file's own
                        // modification time.
                        entry.DateTime = DateTime.Now;

                        zipStream.PutNextEntry(entry);

                        using (FileStream fs = File.OpenRead(file))
                        {

                            int sourceBytes;

                            do
                            {

                                sourceBytes = fs.Read(buffer, 0, buffer.Length);

                                zipStream.Write(buffer, 0, sourceBytes);

                            } while (sourceBytes > 0);

                        }

                    }

                    // Finish writes the zip's central directory, without which the archive cannot
                    // be opened; Close then releases the file created above.
                    zipStream.Finish();

                    zipStream.Close();

                }

            }

            catch (Exception ex)
            {

                // The error is only written to the console and the log and is not rethrown, so the
                // submit flow still goes on to SendMail.
                Console.WriteLine("{0} caught", ex);

                LogHelper.WriteExceptionLog("FeedBackCreateZipFile Exception:", ex);

            }

        }

        private void AddImg_Click(object sender, RoutedEventArgs e)
        {
            // The dialog picks one file at a time, limited by the filter to jpg, bmp, gif and png.
            var openimgeFileDialog = new System.Windows.Forms.OpenFileDialog();
            openimgeFileDialog.Filter = "jpeg|*.jpg|bmp|*.bmp|gif |*.gif|png |*.png";
            string filepath;

            openimgeFileDialog.Multiselect = false;
            if (openimgeFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                filepath = openimgeFileDialog.FileName;

                // A path already in the list is ignored. With two paths present, the oldest is
                // dropped, so [a, b] plus c becomes [b, c].
                if (!imgNameFileList.Contains(filepath))
                {
                    if (imgNameFileList.Count >= 2)
                    {
                        imgNameFileList.RemoveAt(0);
                    }
                    imgNameFileList.Add(filepath);
                }

                RefreshImgName();
            }
        }

        /// <summary>
        /// Maps the list count onto the two labels. At two images the add button is disabled, at
        /// one it is enabled again, and the mostTwoImg hint shows only when the list is empty.
        /// </summary>
        private void RefreshImgName()
        {
            if (imgNameFileList.Count == 0)
            {
                imgName1Txt.Content = null;
                imgName1Txt.ToolTip = null;
                imgName2Txt.Content = null;
                imgName2Txt.ToolTip = null;
                imgNameFilePath1 = null;
                imgNameFilePath2 = null;
                mostTwoImg.Visibility = Visibility.Visible;
            }

            if (imgNameFileList.Count == 1)
            {
                imgName1Txt.Content = Path.GetFileName(imgNameFileList[0].ToString());
                imgName1Txt.ToolTip = Path.GetFileName(imgNameFileList[0].ToString());
                imgName2Txt.Content = null;
                imgName2Txt.ToolTip = null;
                imgNameFilePath1 = imgNameFileList[0].ToString();
                imgNameFilePath2 = null;
                addImg.IsEnabled = true;
                mostTwoImg.Visibility = Visibility.Collapsed;
            }
            else if (imgNameFileList.Count == 2)
            {
                imgName1Txt.Content = Path.GetFileName(imgNameFileList[0].ToString());
                imgName1Txt.ToolTip = Path.GetFileName(imgNameFileList[0].ToString());
                imgName2Txt.Content = Path.GetFileName(imgNameFileList[1].ToString());
                imgName2Txt.ToolTip = Path.GetFileName(imgNameFileList[1].ToString());
                imgNameFilePath1 = imgNameFileList[0].ToString();
                imgNameFilePath2 = imgNameFileList[1].ToString();
                addImg.IsEnabled = false;
                mostTwoImg.Visibility = Visibility.Collapsed;
            }

        }

        private void ImgName1Txt_Click(object sender, RoutedEventArgs e)
        {
            // Removes by the stored path, and the refresh then moves any remaining image into the
            // first label: [a, b] with the first label clicked becomes [b], shown in label one.
            if (imgNameFileList.Contains(imgNameFilePath1))
                imgNameFileList.Remove(imgNameFilePath1);
            RefreshImgName();
        }


        private void ImgName2Txt_Click(object sender, RoutedEventArgs e)
        {
            // Same as the first label's handler but for the second path; a click on an empty label
            // removes nothing, and the refresh leaves the display unchanged.
            if (imgNameFileList.Contains(imgNameFilePath2))
                imgNameFileList.Remove(imgNameFilePath2);

            RefreshImgName();
        }
    }
}
