/*
 * Shows views as modal DialogNormal windows on the UI thread and tracks which view types are open
 * in a list guarded by a lock. Show registers the type, builds and shows the window, and removes
 * the type in a finally block once the window closes. ShowSingtonDialog checks that list to skip a
 * type that is already on screen. Every call blocks the caller until its dialog closes.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using CommonRegister.Views;
using CommonRegister.Views.ViewControls;

namespace CommonRegister.HelpersInternal
{
    /// <summary>
    /// 弹框帮助类：把视图放进 DialogNormal 模态显示，关闭后才返回
    /// </summary>
    internal static class DialogHelper
    {
        /// <summary>
        /// 正在显示的视图类型（可在非界面线程中查询）
        /// </summary>
        private static readonly List<Type> _showingViews = new List<Type>();

        /// <summary>
        /// 该类型的视图是否正在显示
        /// </summary>
        internal static bool IsShowing(Type viewType)
        {
            lock (_showingViews)
            {
                return _showingViews.Contains(viewType);
            }
        }

        /// <summary>
        /// 同一类型的视图只显示一个；已在显示时直接返回
        /// </summary>
        internal static void ShowSingtonDialog(ViewControlBase view, double size, string title = "", object owner = null)
        {
            // Only the view's runtime type is compared, so two different instances of the same
            // class count as duplicates.
            if (IsShowing(view.GetType()))
            {
                return;
            }
            Show(view, size, title, owner, true);
        }

        /// <summary>
        /// 不透明窗口（网页控件在透明窗口中不显示）
        /// </summary>
        internal static void ShowNoTransparencyDialog(BrowserViewBase view, double size, string title, object owner)
        {
            // Title and owner are passed through as given; Show turns a null title into an empty
            // one.
            Show(view, size, title, owner, false);
        }

        internal static void ShowDialog(ViewControlBase view, double size)
        {
            Show(view, size, "", null, true);
        }

        /// <summary>
        /// 在界面线程中模态显示，窗口关闭后返回
        /// </summary>
        /// <param name="size">窗口宽度，高度随内容</param>
        private static void Show(ViewControlBase view, double size, string title, object owner, bool transparency)
        {
            // Dispatcher.Invoke is synchronous. A background caller waits here until the dialog
            // closes, and a call from the UI thread runs inline.
            Application.Current.Dispatcher.Invoke(() =>
            {
                var viewType = view.GetType();
                // The type is added before the window is built, so IsShowing already reports true
                // while the dialog is still being set up.
                lock (_showingViews)
                {
                    _showingViews.Add(viewType);
                }
                try
                {
                    var dialog = new DialogNormal();
                    dialog.Width = size;
                    dialog.Title = title ?? string.Empty;
                    // WPF requires WindowStyle.None whenever AllowsTransparency is true.
                    dialog.WindowStyle = WindowStyle.None;
                    dialog.AllowsTransparency = transparency;
                    dialog.ResizeMode = ResizeMode.NoResize;
                    // An owner that is null or not a Window is ignored, and the dialog is centered
                    // on the screen instead.
                    var ownerWin = owner as Window;
                    if (ownerWin != null)
                    {
                        dialog.Owner = ownerWin;
                        dialog.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                    }
                    else
                    {
                        dialog.WindowStartupLocation = WindowStartupLocation.CenterScreen;
                    }
                    dialog.SetContent(view);
                    dialog.ShowDialog();
                }
                finally
                {
                    // Removing the type in finally means a failure while building or showing the
                    // window cannot leave it marked as showing. List.Remove drops one occurrence,
                    // so two non-singleton dialogs of the same type stay tracked until both close.
                    lock (_showingViews)
                    {
                        _showingViews.Remove(viewType);
                    }
                }
            });
        }
    }
}
