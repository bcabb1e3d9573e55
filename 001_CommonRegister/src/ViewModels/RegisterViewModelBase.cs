/*
 * Runs view-model operations with start, end and result notifications sent through static
 * callbacks, and tracks their state in the view data of type T. In the usual path,
 * RunSingleStepMethod goes through SingleThreadRun, which turns a call away while one is running.
 * On a pool task, SyncRunWithEvents raises the start callback (which may veto), runs the work and
 * raises the end callback, and then OnVMReturnResult raises the result callback. IsRunning,
 * IsStopping and ResultValue are shared between the caller's thread, these tasks and StopInTask.
 */
using CommonRegister.Enums;
using CommonRegister.Helpers;
using CommonRegister.Models;
using System;
using System.Threading.Tasks;

namespace CommonRegister.ViewModels
{
    #region ViewModel基类
    internal class RegisterViewModelBase
    {
        /// <summary>
        /// These callbacks are static on the non-generic base, so one set is shared by every view
        /// model of every view-data type; assigning one replaces it for all of them.
        /// </summary>
        public static Action<EnumCommonRegisterOperateType, VMArg<object, bool>, ViewDataBase> VMActionProcessStartedWithArg { get; set; }
        public static Action<EnumCommonRegisterOperateType, ViewDataBase> VMActionProcessEnded { get; set; }
        public static Action<EnumResultType, ViewDataBase> VMActionResult { get; set; }

        public RegisterViewModelBase() : base()
        {
        }
    }

    /// <summary>
    /// 视图模型基类
    /// <remarks>VM基类：完成各种视图操作的事件触发、启动结束的通知，后台线程操作等基础性功能。</remarks>
    /// </summary>
    /// <typeparam name="T">视图数据类型</typeparam>
    internal class RegisterViewModelBase<T> : RegisterViewModelBase where T : ViewDataBase
    {

        /// <summary>
        /// 视图模型和数据
        /// </summary>
        public T ViewData { get; protected set; }

        #region virtual method

        /// <summary>
        /// 操作开始时的触发事件
        /// <remarks>当订阅方将ReturnObj置为false时，操作不再继续</remarks>
        /// </summary>
        /// <param name="operateType">操作</param>
        /// <param name="arg">操作外部传入的参数</param>
        /// <returns></returns>
        protected int OnVMProcessStarted(EnumCommonRegisterOperateType operateType, object arg = null)
        {
            ViewData.CurrentOperate = operateType;
            // ReturnObj starts as true, so with no subscriber, or with a subscriber that leaves it
            // alone, the operation goes ahead.
            var startArg = new VMArg<object, bool>(arg) { ReturnObj = true };
            LogHelper.WriteLog(string.Format("视图模块操作事件为空，操作《{0}》，VM《{1}》", operateType, GetType()));
            if (VMActionProcessStartedWithArg != null)
            {
                VMActionProcessStartedWithArg(operateType, startArg, ViewData);
            }

            // When a subscriber set ReturnObj to false, the work is skipped: SyncRunWithEvents
            // sees a non-zero value and passes 200005 on as the result.
            if (!startArg.ReturnObj)
            {
                return 200005;                    //自定义处理
            }

            return 0;
        }

        /// <summary>
        /// 操作完成时的触发事件
        /// </summary>
        /// <param name="operateType">操作</param>
        /// <param name="res">结果数值</param>
        protected void OnVMProcessComplete(EnumCommonRegisterOperateType operateType, int res)
        {
            // The result is stored before the end callback runs, so subscribers read it from the
            // view data they receive.
            ViewData.ResultValue = res;
            LogHelper.WriteLog(string.Format("视图模块操作已完成，操作《{0}》，结果值《{1}》，结果类型《{2}》，VM《{3}》", operateType, res, ViewData.ResultType, GetType()));
            if (VMActionProcessEnded != null)
            {
                VMActionProcessEnded(operateType, ViewData);
            }
        }

        /// <summary>
        /// 操作有结果时的触发事件
        /// </summary>
        protected virtual void OnVMReturnResult()
        {
            VMActionResult?.Invoke(ViewData.ResultType, ViewData);
        }

        /// <summary>
        /// 判断操作是否需要停止
        /// <remarks>正在停止时，结果值置为手动取消</remarks>
        /// </summary>
        /// <returns></returns>
        protected bool OnVMNeedStop()
        {
            // Returns true when a stop was requested or when any earlier step left a non-zero
            // result; for example, ResultValue 0 with IsStopping set becomes 200001 and yields
            // true.
            if (ViewData.IsStopping)
            {
                ViewData.ResultValue = 200001;                            //手动取消处理
            }
            return ViewData.ResultValue != 0;
        }

        #endregion

        #region WR方法

        /// <summary>
        /// 启动方法【业务逻辑】
        /// <param name="oper">操作类型</param>
        /// <param name="func">委托方法</param>
        /// <param name="arg">操作外部传入的参数</param>
        /// <returns></returns>
        /// </summary>
        protected int SyncRunWithEvents(EnumCommonRegisterOperateType oper, Func<int> func, object arg = null, bool isMultiThread = false)
        {
            int res = 0;
            try
            {
                // The start callback runs inside the try, so an exception thrown by a subscriber
                // becomes 200003 just like one from the work.
                res = OnVMProcessStarted(oper, arg);
                if (res == 0 && func != null)
                {
                    res = func();
                }
            }
            catch (Exception ex)
            {
                LogHelper.WriteErrorLog(string.Format("【单步方法执行异常】执行操作类型《{0}》， 异常信息 《{1}》，VM《{2}》", oper, ex.Message, GetType()));
                res = 200003;
            }
            // Runs after the catch, so the end callback is raised for every outcome: veto, success
            // or exception.
            OnVMProcessComplete(oper, res);
            return res;
        }

        /// <summary>
        /// 多线程运行方式
        /// </summary>
        /// <param name="func"></param>
        /// <param name="arg"></param>
        /// <param name="oper"></param>
        protected void MultiThreadRun(EnumCommonRegisterOperateType oper, Func<int> func, object arg = null)
        {
            // Unlike RunSingleStepMethod, this path has no IsRunning guard and raises no result
            // callback; only the start and end callbacks fire, on a pool thread.
            Task.Factory.StartNew(() =>
            {
                SyncRunWithEvents(oper, func, arg, true);
            });
        }

        /// <summary>
        /// 在线程中执行单步方法
        /// </summary>
        /// <param name="func"></param>
        private void SingleThreadRun(Func<int> func)
        {
            // The check and the setting of IsRunning both run on the calling thread, so a second
            // call close behind the first is turned away.
            if (ViewData.IsRunning)
            {
                LogHelper.WriteLog("线程中单步方法操作【" + func.Method.Name + "】不能同时执行;[当前VM：" + GetType().Name + "]");
                return;
            }
            ViewData.IsRunning = true;

            Task.Factory.StartNew(() =>
            {
                // These resets run on the task, after IsRunning was set on the calling thread, so
                // a stop requested before the task starts is cleared here.
                ViewData.IsStopping = false;
                ViewData.ResultValue = 0;
                int res = 0;
                try
                {
                    res = func();
                }
                catch (Exception ex)
                {
                    LogHelper.WriteErrorLog("调用方法【" + func.Method.Name + "】时发生异常：" + ex.Message + ";[当前VM：" + GetType().Name + "]");
                    res = 200003;
                }
                // IsRunning is cleared before ResultValue is written and the result callback
                // fires, so a new call may already be accepted during that window.
                ViewData.IsRunning = false;

                // A stop requested at any time during the run overrides the work's result,
                // including the 200003 from an exception.
                if (ViewData.IsStopping)
                {
                    res = 200001;
                }
                ViewData.IsStopping = false;
                ViewData.ResultValue = res;

                OnVMReturnResult();
            });
        }

        /// <summary>
        /// 以异步方式执行一个单步方法
        /// </summary>
        /// <param name="method">包含方法的委托对象</param>
        protected void RunSingleStepMethod(EnumCommonRegisterOperateType operateType, Func<int> method)
        {
            //将WR方法在任务中运行
            SingleThreadRun(() => SyncRunWithEvents(operateType, () => { return method(); }));
        }

        #endregion

        /// <summary>
        /// 线程中执行Task
        /// </summary>
        /// <param name="act"></param>
        protected void StopInTask(Action act, bool isShowCancel)
        {
            // IsStopping is set on the caller's thread before act is queued, so a running
            // single-step method reports 200001 however act turns out; exceptions from act are
            // swallowed by the empty catch.
            if (isShowCancel)
            {
                ViewData.IsStopping = true;
            }

            Task.Factory.StartNew(() =>
            {
                try
                {
                    if (act != null)
                        act();
                }
                catch
                {
                }
            });
        }
    }
    #endregion
}
