/*
 * An ObservableCollection whose mutations all go through Invoke. When called from another thread,
 * Invoke marshals the change to the WPF dispatcher thread, so change notifications reach bound
 * controls on the UI thread.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;

namespace IxdeNia.Helpers.Context.Help
{
    /// <summary>
    /// 线程安全的集合：后台线程的修改在界面线程上执行，绑定的界面收到变更通知
    /// </summary>
    public class ThreadSafeCollection<T> : ObservableCollection<T>
    {
        private readonly object _sync = new object();

        /// <summary>
        /// 批量添加
        /// </summary>
        public void AddRange(IEnumerable<T> items)
        {
            // Each item goes through its own Add and raises its own change notification, so adding
            // 100 items raises 100 events.
            foreach (var item in items)
            {
                Add(item);
            }
        }

        /// <summary>
        /// These five overrides cover Add, Insert, indexer set, Remove, Move and Clear from the
        /// base Collection.
        /// </summary>
        protected override void InsertItem(int index, T item) => Invoke(() => base.InsertItem(index, item));

        protected override void SetItem(int index, T item) => Invoke(() => base.SetItem(index, item));

        protected override void RemoveItem(int index) => Invoke(() => base.RemoveItem(index));

        protected override void MoveItem(int oldIndex, int newIndex) => Invoke(() => base.MoveItem(oldIndex, newIndex));

        protected override void ClearItems() => Invoke(() => base.ClearItems());

        /// <summary>
        /// 有界面调度器时在界面线程执行，否则直接执行
        /// </summary>
        private void Invoke(Action action)
        {
            var dispatcher = Application.Current?.Dispatcher;
            // On the UI thread, or when there is no Application, the action runs directly under
            // _sync. The dispatcher path takes no lock here.
            if (dispatcher != null && !dispatcher.CheckAccess())
            {
                dispatcher.Invoke(action);
                return;
            }
            lock (_sync)
            {
                action();
            }
        }
    }
}
