/*
 * A WPF window base class that binds its own handlers for the close, maximize, minimize, restore
 * and browse-back commands, so templated title-bar buttons can use those commands. Three boolean
 * dependency properties carry go-back and close-button flags, but no code in this class reads
 * them. Closing through the close command can be vetoed by a caller-supplied predicate. Going back
 * is handed to an optional callback. The constructor also applies a font family through a resource
 * helper.
 */
using CommonRegister.Helpers;
using CommonRegister.HelpersInternal;
using System;
using System.Windows;
using System.Windows.Input;

namespace CommonRegister.Views
{
  public class DialogBase : Window
  {
    #region dependency property
    public static readonly DependencyProperty ShowGobackProperty =
      DependencyProperty.Register("ShowGoback", typeof(bool), typeof(DialogBase), new PropertyMetadata(false));
    public bool ShowGoback
    {
      get { return (bool)GetValue(ShowGobackProperty); }
      set { SetValue(ShowGobackProperty, value); }
    }

    public static readonly DependencyProperty ShowCloseWindowProperty =
      DependencyProperty.Register("ShowCloseWindow", typeof(bool), typeof(DialogBase), new PropertyMetadata(true));
    public bool ShowCloseWindow
    {
      get { return (bool)GetValue(ShowCloseWindowProperty); }
      set { SetValue(ShowCloseWindowProperty, value); }
    }

    public static readonly DependencyProperty CanGobackProperty =
      DependencyProperty.Register("CanGoback", typeof(bool), typeof(DialogBase), new PropertyMetadata(true));
    public bool CanGoback
    {
      get { return (bool)GetValue(CanGobackProperty); }
      set { SetValue(CanGobackProperty, value); }
    }
    #endregion

    /// <summary>
    /// Close veto for the close command only. Null closes unconditionally, and a predicate
    /// returning false keeps the window open.
    /// </summary>
    Func<bool> funcManualCloseResult;       // 外部控制是否能关闭窗口
    public Func<bool> FuncManualCloseResult
    {
      get { return funcManualCloseResult; }
      set { funcManualCloseResult = value; }
    }

    static DialogBase()
    {
      // Registers DialogBase as the default style key. Subclasses that do not override it look up
      // the DialogBase style.
      DefaultStyleKeyProperty.OverrideMetadata(typeof(DialogBase), new FrameworkPropertyMetadata(typeof(DialogBase)));
    }

    public DialogBase()
    {
      DefaultStyleKey = typeof(DialogBase);

      //Command for Maximize, Minimize, Restore, Close
      CommandBindings.Add(new CommandBinding(SystemCommands.CloseWindowCommand, OnCloseWindow));
      // Maximize and restore share one check, so both are disabled unless ResizeMode allows
      // resizing.
      CommandBindings.Add(new CommandBinding(SystemCommands.MaximizeWindowCommand, OnMaximizeWindow, OnCanResizeWindow));
      CommandBindings.Add(new CommandBinding(SystemCommands.MinimizeWindowCommand, OnMinimizeWindow, OnCanMinimizeWindow));
      CommandBindings.Add(new CommandBinding(SystemCommands.RestoreWindowCommand, OnRestoreWindow, OnCanResizeWindow));
      // BrowseBack is always executable. If ActGoBack is null, running it does nothing.
      CommandBindings.Add(new CommandBinding(NavigationCommands.BrowseBack, OnGoBack, OnCanGoBack));    // 返回命令

      ResourceDictionaryHelper.SetFontFamilyForWindow(this);
    }

    protected void ClipCornerRadius(FrameworkElement grid)
    {
      var cornerRadious = CommonAttachedHelper.GetCornerRadius(this);
      // Only the top-left radius and the left border are used, so uniform corners and borders are
      // assumed. For example, a radius of 8 with a left border of 2 gives a clip offset of 7.
      double offset = cornerRadious.TopLeft - BorderThickness.Left / 2;		// 减去BorderThickness的一半
      ViewHelper.ClipCornerRadius(grid, offset);
    }

    public Action<ExecutedRoutedEventArgs> ActGoBack;
    private void OnCanGoBack(object sender, CanExecuteRoutedEventArgs e) { e.CanExecute = true; }
    private void OnGoBack(object sender, ExecutedRoutedEventArgs e)
    {
      ActGoBack?.Invoke(e);
    }

    private void OnCanResizeWindow(object sender, CanExecuteRoutedEventArgs e)
    {
      e.CanExecute = (ResizeMode == ResizeMode.CanResize || ResizeMode == ResizeMode.CanResizeWithGrip);
    }
    private void OnCanMinimizeWindow(object sender, CanExecuteRoutedEventArgs e)
    {
      // CanMinimize permits minimizing here even though the resize check above rejects it.
      e.CanExecute = (ResizeMode != ResizeMode.NoResize);
    }

    /// <summary>
    /// Handles closing the Window.
    /// </summary>
    private void OnCloseWindow(object target, ExecutedRoutedEventArgs e)
    {
      if (FuncManualCloseResult == null)
        SystemCommands.CloseWindow(this);
      else
      {
        // The predicate runs on every close command, so it may show a confirmation and decide
        // then.
        if (FuncManualCloseResult())
          SystemCommands.CloseWindow(this);
      }
    }
    /// <summary>
    /// Handles maximizing the Window.
    /// </summary>
    private void OnMaximizeWindow(object target, ExecutedRoutedEventArgs e)
    {
      SystemCommands.MaximizeWindow(this);
    }

    /// <summary>
    /// Handles minimizing the Window.
    /// </summary>
    private void OnMinimizeWindow(object target, ExecutedRoutedEventArgs e)
    {
      SystemCommands.MinimizeWindow(this);
    }

    /// <summary>
    /// Handles restoring the window (from a maximized state).
    /// </summary>
    private void OnRestoreWindow(object target, ExecutedRoutedEventArgs e)
    {
      SystemCommands.RestoreWindow(this);
    }

    /// <summary>
    /// 该函数有可能被窗口构造函数调用，那时子类的InitializeComponent还没有调用，所以外部控件会找不到
    /// </summary>
    /// <param name="content"></param>
    public virtual void SetContent(object content)
    {
      // Virtual so subclasses can redirect content. A caller may reach this before a subclass's
      // InitializeComponent has run.
      Content = content;
    }
  }
}
