/*
 * Packs log files into a zip archive and opens a feedback window, all through static methods.
 * CreateZipFile can first copy the matching files into a "feedback" subfolder with CopyFile. It
 * then streams each file into the archive through FileZipEntry with one shared buffer and removes
 * the copy folder afterwards. ShowFeedBackWin takes culture and product id defaults from
 * ResourceDictionaryHelper and shows a modal view bound to the shared MainViewModel instance on
 * the UI dispatcher. The static constructor runs ResourceDictionaryHelper.Init before any member
 * is used, so those defaults are ready.
 */
using System;
using System.Globalization;
using System.IO;
using System.Windows;
using CommonRegister.Models;
using CommonRegister.ViewModels;
using ICSharpCode.SharpZipLib.Zip;
using CommonRegister.Views;

namespace CommonRegister.Helpers
{
    public class FeedBackHelper
    {
        static FeedBackHelper()
        {
            ResourceDictionaryHelper.Init();
        }

        /// <summary>
        /// 写入错误日志
        /// </summary>
        /// <param name="log"></param>
        static internal void WriteLog(string log)
        {
            // Every message is prefixed with "FeedBack:" before it is handed to LogHelper.
            LogHelper.WriteLog("FeedBack:" + log);
        }

        /// <summary>
        /// 显示反馈及日志打包窗口
        /// </summary>
        [Obsolete("此方法已无效，请使用FeedbackCommon公共库")]
        public static void ShowFeedBackWin(CultureInfo culture = null, int pid = 0, string info = "",
            Window owner = null)
        {
            // This check runs on the calling thread, so a missing CompressLog reaches the caller
            // as an exception, while errors inside the dispatcher call below are only logged.
            if (CommonUrlAction.CompressLog == null)
            {
                throw new Exception("CompressLog is not set");
            }

            // A null culture falls back to the current one without reloading anything, while a
            // given culture has its language resources loaded first.
            if (culture == null)
            {
                culture = ResourceDictionaryHelper.CurrentCulture;
            }
            else
            {
                ResourceDictionaryHelper.InitLanguageResource(culture);
            }

            // Zero means no product id was passed, so the one from ProductInfo is used.
            if (pid == 0)
            {
                pid = ResourceDictionaryHelper.ProductInfo.ProductID;
            }

            // Invoke blocks the caller until the modal dialog closes, and any error while building
            // or showing the window is logged.
            Application.Current.Dispatcher.Invoke(() =>
            {
                try
                {
                    FeedBackView feedBackView = new FeedBackView(culture, pid, info);
                    // The view is bound to the single MainViewModel instance, so the language set
                    // next stays on that shared instance after the window closes.
                    feedBackView.DataContext = MainViewModel.Instance;
                    MainViewModel.Instance.CurrentLanguage = culture;
                    MainViewModel.Instance.InitImages();

                    // Only Arabic, matched by its two-letter code, switches the window to
                    // right-to-left layout.
                    if (culture.TwoLetterISOLanguageName == "ar")
                    {
                        feedBackView.FlowDirection = FlowDirection.RightToLeft;
                    }

                    if (owner != null)
                    {
                        feedBackView.Owner = owner;
                    }

                    feedBackView.ShowDialog();
                }
                catch (Exception ex)
                {
                    LogHelper.WriteExceptionLog("ShowFeedBackWin Exception:", ex);
                }
            });
        }

        /// <summary>
        /// 创建zip压缩文件
        /// </summary>
        /// <param name="filesPath"></param>
        /// <param name="copy"></param>
        /// <param name="targetPath"></param>
        /// <param name="fileZipName"></param>
        [Obsolete("此方法已无效，请使用FeedbackCommon公共库")]
        public static void
            CreateZipFile(string filesPath, bool copy, string targetPath = "", string fileZipName = "", string fileType = "*")
        {
            // A missing source folder is only reported on the console, and the method returns
            // without creating a zip or writing to the log.
            if (!Directory.Exists(filesPath))
            {
                Console.WriteLine("Cannot find directory '{0}'", filesPath);
                return;
            }

            if (string.IsNullOrEmpty(targetPath))
            {
                targetPath = filesPath;
            }

            // The name gets a leading backslash and is appended to targetPath, e.g. targetPath
            // "C:\Logs" with no name gives "C:\Logs\logs.zip", and "a.zip" gives "C:\Logs\a.zip".
            if (string.IsNullOrEmpty(fileZipName))
            {
                fileZipName = "\\logs.zip";
            }
            else
            {
                fileZipName = "\\" + fileZipName;
            }

            string fileZipPath = targetPath + fileZipName;

            // Deleting the old archive first keeps it out of the new one: it would otherwise be
            // listed below when targetPath equals filesPath, or copied into the feedback folder
            // when copy is true.
            if (File.Exists(fileZipPath))
            {
                File.Delete(fileZipPath);
            }

            if (copy)
            {
                new DirectoryInfo(filesPath).CreateSubdirectory("feedback");
                string tmpPath = Path.Combine(filesPath, "feedback");
                // A copy folder left by a failed earlier run is emptied first, so its old logs are
                // not packed instead of the current ones.
                foreach (string oldFile in Directory.GetFiles(tmpPath))
                {
                    File.Delete(oldFile);
                }
                CopyFile(filesPath, tmpPath, fileType);
                filesPath = tmpPath;
            }

            try
            {
                // The file list is read before the archive is created on the next line, so a zip
                // written into the same folder is not packed into itself.
                string[] filenames = Directory.GetFiles(filesPath);
                using (ZipOutputStream s = new ZipOutputStream(File.Create(fileZipPath)))
                {
                    // Level 9 is SharpZipLib's strongest compression.
                    s.SetLevel(9);

                    {
                        // One 50 KB buffer is reused for every entry, so memory use does not grow
                        // with file size or count.
                        byte[] buffer = new byte[50 * 1024];

                        foreach (string file in filenames)
                        {
                            // Only the lowercased extension is tested for containing fileType, so
                            // ".log" takes "Trace.LOG", and a fileType with capital letters
                            // matches nothing.
                            if (fileType != "*")
                            {
                                if (!Path.GetExtension(file).ToLower().Contains(fileType))
                                {
                                    continue;
                                }

                                FileZipEntry(file, s, buffer);
                            }
                            else
                            {
                                FileZipEntry(file, s, buffer);
                            }
                        }
                    }
                    // Finish writes the zip's central directory, without which the archive cannot
                    // be read.
                    s.Finish();
                    s.Close();
                }
                // filesPath was pointed at the copy folder above, so this recursive delete removes
                // the copy and leaves the source logs alone.
                if (copy)
                {
                    // The temporary copy folder is removed only after the archive is written; if
                    // an exception occurs, it stays behind and the next run empties it.
                    Directory.Delete(filesPath, true);
                }
            }
            catch (Exception ex)
            {
                // Errors are printed and logged but not rethrown, so the caller cannot tell
                // whether the archive was written.
                Console.WriteLine("{0}", ex);
                LogHelper.WriteExceptionLog("CreateZipFile Exception:", ex);
            }
        }

        private static void FileZipEntry(string file, ZipOutputStream s, byte[] buffer)
        {
            // Entries use the bare file name, so the archive is flat, and each entry carries the
            // packing time instead of the file's own time.
            var entry = new ZipEntry(Path.GetFileName(file));
            entry.DateTime = DateTime.Now;
            s.PutNextEntry(entry);
            using (FileStream fs = File.OpenRead(file))
            {
                int sourceBytes;

                {
                    // Each chunk is written with the byte count that Read returned, and the loop
                    // ends after a read returns zero at the end of the file.
                    do
                    {
                        sourceBytes = fs.Read(buffer, 0, buffer.Length);
                        s.Write(buffer, 0, sourceBytes);
                    } while (sourceBytes > 0);
                }
            }
        }

        [Obsolete("此方法已无效，请使用FeedbackCommon公共库")]
        public static void CopyFile(string src, string saveFilePath, string fileType = "*")
        {
            // Only files directly inside src are copied, with subfolders ignored, and the same
            // lowercase extension test as in CreateZipFile decides which files are taken.
            string[] files = Directory.GetFiles(src);
            for (int i = 0; i < files.Length; i++)
            {
                string file = files[i];
                if (fileType != "*")
                {
                    if (!Path.GetExtension(file).ToLower().Contains(fileType))
                    {
                        continue;
                    }

                    // Folder and name are joined with a backslash, e.g. "C:\Logs\feedback" and
                    // "a.log" give "C:\Logs\feedback\a.log".
                    string destFile = saveFilePath + "\\" + Path.GetFileName(file);
                    // A file already present in the destination is skipped rather than replaced;
                    // CreateZipFile empties its copy folder first, so no leftover is packed.
                    if (File.Exists(destFile))
                    {
                        continue;
                    }

                    File.Copy(file, destFile, true);
                }
                else
                {
                    string destFile = saveFilePath + "\\" + Path.GetFileName(file);
                    if (File.Exists(destFile))
                    {
                        continue;
                    }

                    File.Copy(file, destFile, true);
                }
            }
        }
    }
}
