/*
 * A base for WPF user controls that keeps a static, lock-guarded list of loaded instances and fans
 * view-model notifications out to every instance in it. The static constructor subscribes once to
 * three static events on RegisterViewModelBase. Each event is relayed through NotifyEveryView to a
 * private per-view handler, which calls an internal virtual hook that subclasses override. A view
 * joins the list on Loaded, after finding its host window as a DialogBase, and leaves it on
 * Unloaded. Start notifications run on the raising thread and can set arg.ReturnObj to false. End
 * and result notifications are queued to each view's own dispatcher.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using CommonRegister.Enums;
using CommonRegister.Helpers;
using CommonRegister.HelpersInternal;
using CommonRegister.Models;
using CommonRegister.ViewModels;

#endregion

namespace CommonRegister.Views.ViewControls
{
    /// <summary>
    ///     所有视图控件的基类
    /// </summary>
    public class ViewControlBase : UserControl
    {
        #region 私有成员

        /// <summary>
        /// Shared by all instances; holds each view between its Loaded and Unloaded events, and is
        /// only read or changed while holding lockobj.
        /// </summary>
        private static List<ViewControlBase> _lstLoadedView;
        /// <summary>
        /// Guards _lstLoadedView, because notifications can arrive on non-UI threads while the UI
        /// thread adds or removes views.
        /// </summary>
        private static readonly object lockobj;

        #endregion

        #region 构造函数

        /// <summary>
        ///     静态构造函数
        /// </summary>
        static ViewControlBase()
        {
            // Both fields are created before InitViewModelEvents subscribes, so a handler that
            // fires right away finds a usable list and lock.
            _lstLoadedView = new List<ViewControlBase>();
            lockobj = new object();
            // A static constructor runs once per type, so the three handlers are attached once
            // however many views are created.
            InitViewModelEvents();
        }

        private static void InitViewModelEvents()
        {
            try
            {
                // This handler calls views synchronously on the raising thread, so every
                // OnViewStartOperate has returned before the raise completes.
                RegisterViewModelBase.VMActionProcessStartedWithArg += (o, b, d) => NotifyEveryView(view => view.VMOperateStarted(o, b, d));
                // Ended and result events pass no argument object back; their per-view handlers
                // only queue work to the dispatcher.
                RegisterViewModelBase.VMActionProcessEnded += (o, d) => NotifyEveryView(view => view.VMProcessEnded(o, d));
                RegisterViewModelBase.VMActionResult += (r, d) => NotifyEveryView(view => view.VMResult(r, d));
            }
            catch
            {
            }
        }

        /// <summary>
        /// Views are called in the order they were loaded. An exception from one view is swallowed
        /// so the views after it are still notified.
        /// </summary>
        private static void NotifyEveryView(Action<ViewControlBase> act)
        {
            // The loop walks a copy taken under the lock, so a view added or removed while a
            // notification is going out is neither skipped nor reached twice.
            List<ViewControlBase> views;
            lock (lockobj)
            {
                views = new List<ViewControlBase>(_lstLoadedView);
            }
            for (int i = 0; i < views.Count; i++)
            {
                try
                {
                    var view = views[i];
                    act?.Invoke(view);
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        ///     构造函数
        /// </summary>
        public ViewControlBase()
        {
            Loaded += ViewsBase_Loaded;
            Unloaded += ViewsBase_Unloaded;
        }

        #endregion

        /// <summary>
        /// Set on every Loaded event; it stays null when the host window is not a DialogBase.
        /// </summary>
        private DialogBase _parentWindow;

        public DialogBase ParentWindow
        {
            get { return _parentWindow; }
            private set { _parentWindow = value; }
        }

        #region 内部功能函数

        private void ViewsBase_Loaded(object sender, RoutedEventArgs e)
        {
            // The as-cast yields null for any other window type. That case is only logged, and
            // loading continues.
            ParentWindow = Window.GetWindow(this) as DialogBase;
            if (ParentWindow == null)
            {
                LogHelper.WriteLog(string.Format("视图{0}不是DialogBase类型，因此无法关闭", GetType()));
            }

            try
            {
                try
                {
                    lock (lockobj)
                    {
                        // The view is added before OnViewLoad runs, so it already receives
                        // view-model events raised while the subclass sets itself up.
                        _lstLoadedView.Add(this);
                    }

                    // If OnViewLoad throws, the flow-direction step is skipped, but the view stays
                    // in the notification list.
                    OnViewLoad();

                    //载入RTL FlowDirection
                    if (ResourceDictionaryHelper.IsArabel)
                    {
                        ViewHelper.SetFlowDirection(this, FlowDirection.RightToLeft);
                    }
                    else
                    {
                        ViewHelper.SetFlowDirection(this, FlowDirection.LeftToRight);
                    }
                }
                catch (Exception ex)
                {
                    LogHelper.WriteErrorLog("参数转换失败，请检查参数名称是否正确", new object[] {ex.Message, GetType()});
                }
            }
            catch (Exception ex)
            {
                LogHelper.WriteErrorLog("视图初始化失败。请检查错误：{0} {1}", new object[] {ex.Message, GetType()});
            }
        }


        private void ViewsBase_Unloaded(object sender, RoutedEventArgs e)
        {
            try
            {
                LogHelper.WriteLog($"{GetType()} is unloaded");
                // Subclass cleanup runs while the view is still registered, so it can still
                // receive notifications during this call.
                OnviewUnloaded();
            }
            catch (Exception ex)
            {
                LogHelper.WriteErrorLog("视图关闭后出错。请检查错误：{0} {1}", new object[] {ex.Message, GetType()});
            }
            finally
            {
                // Removal happens in finally, so the view stops getting notifications even when
                // OnviewUnloaded throws.
                lock (lockobj)
                {
                    _lstLoadedView.Remove(this);
                }
            }
        }

        #endregion

        #region 通用功能函数（供子类调用）

        /// <summary>
        ///     关闭
        /// </summary>
        protected void CloseParentWindow()
        {
            // Dispatcher.Invoke blocks until Close has run on the control's UI thread, so a worker
            // thread can call this. It depends on ParentWindow having been set by Loaded.
            Dispatcher.Invoke(() => { ParentWindow.Close(); });
        }

        #endregion

        #region 子类继承需求

        /// <summary>
        ///     被继承，在View  Loaded要做的事情。
        /// </summary>
        protected virtual void OnViewLoad()
        {
        }

        /// <summary>
        ///     被继承，在View Unloaded时要做的事情
        /// </summary>
        protected virtual void OnviewUnloaded()
        {
        }

        #endregion

        #region 供UI调用的接口

        /// <summary>
        ///     当操作要开始的时候，ViewModel会提前触发此消息
        /// </summary>
        /// <param name="operatetype"></param>
        /// <param name="arg"></param>
        /// <param name="viewdata"></param>
        internal virtual void OnViewStartOperate(EnumCommonRegisterOperateType operatetype, VMArg<object, bool> arg, ViewDataBase viewdata)
        {
        }

        /// <summary>
        ///     操作进度更新时被调用
        /// </summary>
        /// <param name="operateType"></param>
        /// <param name="percent"></param>
        /// <param name="progressInfo"></param>
        /// <param name="viewdata"></param>
        internal virtual void OnViewUpdateProgress(EnumCommonRegisterOperateType operateType, double percent, RunInfo progressInfo,
            ViewDataBase viewdata)
        {
        }

        /// <summary>
        ///     当一个操作已经结束（在UI线程被调用）
        /// </summary>
        /// <param name="operatetype"></param>
        /// <param name="viewData"></param>
        internal virtual void OnViewProcessEnded(EnumCommonRegisterOperateType operatetype, ViewDataBase viewData)
        {
        }

        /// <summary>
        ///     某个操作的结果已经出来了（在UI线程被调用）
        /// </summary>
        /// <param name="iresult"></param>
        /// <param name="operateResultInfo"></param>
        internal virtual void OnViewShowResult(EnumResultType iresult, ViewDataBase operateResultInfo)
        {
        }

        /// <summary>
        ///     VM操作初始化时被调用
        /// </summary>
        /// <param name="operatetype"></param>
        /// <param name="arg"></param>
        /// <param name="viewdata"></param>
        private void VMOperateStarted(EnumCommonRegisterOperateType operatetype, VMArg<object, bool> arg, ViewDataBase viewdata)
        {
            try
            {
                LogHelper.WriteLog(string.Format("开启注册功能 {0} {1}", operatetype, GetType()));
                // Runs on whatever thread raised the start event, not the dispatcher, so overrides
                // that touch UI elements must marshal themselves.
                OnViewStartOperate(operatetype, arg, viewdata);
            }
            catch (Exception ex)
            {
                // A throwing override marks the start as failed on arg before the error is logged.
                arg.ReturnObj = false;
                LogHelper.WriteErrorLog("功能注册时出现异常。请检查错误：{0} {1}", new object[] {ex.Message, GetType()});
            }
        }

        /// <summary>
        ///     VM操作结束时被调用
        /// </summary>
        /// <param name="operatetype"></param>
        /// <param name="viewData"></param>
        private void VMProcessEnded(EnumCommonRegisterOperateType operatetype, ViewDataBase viewData)
        {
            // BeginInvoke queues the call at Normal priority and returns at once. The hook runs
            // later on this view's UI thread, after every view has been notified.
            Dispatcher.BeginInvoke(DispatcherPriority.Normal, (Action) delegate
            {
                try
                {
                    OnViewProcessEnded(operatetype, viewData);
                }
                catch (Exception ex)
                {
                    // This catch runs inside the queued delegate. An exception there would escape
                    // NotifyEveryView's try, because that try has already returned.
                    LogHelper.WriteErrorLog("功能结束时出现异常。请检查错误：{0} {1}", new object[] {ex.Message, GetType()});
                }
            });
        }

        /// <summary>
        ///     VM发出的操作结果
        /// </summary>
        /// <param name="resultType"></param>
        /// <param name="viewData"></param>
        private void VMResult(EnumResultType resultType, ViewDataBase viewData)
        {
            // Result display is queued the same way as process-ended. Within one view, an ended
            // and a result notification raised in that order run in that order.
            Dispatcher.BeginInvoke(DispatcherPriority.Normal, (Action) delegate
            {
                try
                {
                    // viewData is dereferenced inside the try, so a null result data is logged as an
                    // error rather than crashing the dispatcher.
                    LogHelper.WriteLog("VMResult Show Message:" + viewData.CurrentOperate + " 操作结果: " + resultType + " 视图：" + GetType());
                    OnViewShowResult(resultType, viewData);
                }
                catch (Exception ex)
                {
                    // The exception is logged with the view type, and the dispatcher goes on with
                    // its other queued work.
                    LogHelper.WriteErrorLog("功能结果显示时出现异常。请检查错误：{0} {1}", new object[] {ex.Message, GetType()});
                }
            });
        }

        #endregion
    }
}
