/*
 * Opens modal purchase windows: price and order creation, combo payment, order and activation
 * details, and a message form. Each window is owned by a parent window, centered on it, and styled
 * with corner radii from TSResourceResetHelper. Each method logs through Context.AidedBase.LogProt
 * only when that logger is non-null. The three purchase dialogs catch and log any exception, while
 * ShowMassageDialog lets exceptions reach its caller. Two more helpers return the assembly version
 * and trimmed computer information.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows;
using IxdeNia.Attibutes;
using IxdeNia.Models;
using IxdeNia.ViewModels;
using IxdeNia.Views;

namespace IxdeNia.Helpers
{
    public class TSChinesePurchaseBaseHelper
    {
        /// <summary>
        /// Shows the price and order creation window with a fresh view model and blocks until the
        /// user closes it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ShowPurchaseDialog()
        {
            try
            {
                if (Context.AidedBase.LogProt != null)
                {
                    Context.AidedBase.LogProt.Info("ShowPurchaseDialog", new object[0]);
                }
                // Runs before any window object exists, so the server is initialized even if
                // building the view later throws; that exception is then only logged below.
                Services.BuyShowCountServer.InitServer(Context.AidedBase.ProductMinPid);
                Context.GAHelpers.GAOpenBuyDialog();
                PriceAndOrderCreationView priceAndOrderCreationView = new PriceAndOrderCreationView();
                // Unlike the other dialogs, this view model takes no arguments, so it does not get
                // cart or order data from the caller.
                priceAndOrderCreationView.DataContext = new IxdeNia.ViewModels.PriceAndOrderCreationViewModel();
                priceAndOrderCreationView.ShowInTaskbar = false;
                priceAndOrderCreationView.Owner = Application.Current.MainWindow;
                priceAndOrderCreationView.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                // Only this dialog also sets textbox and button corner radii besides the window
                // radius.
                CommonAttribute.SetCornerRadius(priceAndOrderCreationView, TSResourceResetHelper.WinCornerRadius);
                CommonAttribute.SetTextboBoxCornerRadius(priceAndOrderCreationView, TSResourceResetHelper.TextboBoxCornerRadius);
                CommonAttribute.SetBtnCornerRadius(priceAndOrderCreationView, TSResourceResetHelper.ButtonCornerRadius);
                // The dialog result is ignored, so callers cannot tell how the window was closed.
                priceAndOrderCreationView.ShowDialog();
            }
            catch (Exception ex)
            {
                if (Context.AidedBase.LogProt != null)
                {
                    Context.AidedBase.LogProt.Error("ChinesePurchaseBase:ShowPurchaseDialog ", ex);
                }
            }
        }

        /// <summary>
        /// Shows the combo payment window for the given cart and payment methods and blocks until
        /// it closes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ShowProductComboPayDialog(ShoppingCart cartmsg, List<PaymentMethod> payment)
        {
            try
            {
                if (Context.AidedBase.LogProt != null)
                {
                    Context.AidedBase.LogProt.Info(TSChinesePurchaseBaseHelper.GetProtectedString(9344), new object[0]);
                }
                BuyProductComboPayView buyProductComboPayView = new BuyProductComboPayView();
                // The view model receives the view itself as well as the cart and payment list,
                // which lets it act on its own window.
                buyProductComboPayView.DataContext = new BuyProductComboPayViewModel(cartmsg, payment, buyProductComboPayView);
                buyProductComboPayView.ShowInTaskbar = false;
                buyProductComboPayView.Owner = Application.Current.MainWindow;
                buyProductComboPayView.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                CommonAttribute.SetCornerRadius(buyProductComboPayView, TSResourceResetHelper.WinCornerRadius);
                buyProductComboPayView.ShowDialog();
            }
            catch (Exception ex)
            {
                if (Context.AidedBase.LogProt != null)
                {
                    Context.AidedBase.LogProt.Error(TSChinesePurchaseBaseHelper.GetProtectedString(9410), ex);
                }
            }
        }

        /// <summary>
        /// Shows the order and activation detail window for one order, then blocks until it closes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ShowPayOrderInformationDialog(OrderInformation order)
        {
            try
            {
                if (Context.AidedBase.LogProt != null)
                {
                    Context.AidedBase.LogProt.Info("ShowPayOrderInformationDialog ", new object[0]);
                }
                ActivationAndOrderDetailView activationAndOrderDetailView = new ActivationAndOrderDetailView();
                activationAndOrderDetailView.DataContext = new ActivationAndOrderDetailViewModel(order);
                activationAndOrderDetailView.ShowInTaskbar = false;
                activationAndOrderDetailView.Owner = Application.Current.MainWindow;
                activationAndOrderDetailView.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                CommonAttribute.SetCornerRadius(activationAndOrderDetailView, TSResourceResetHelper.WinCornerRadius);
                activationAndOrderDetailView.ShowDialog();
            }
            catch (Exception ex)
            {
                if (Context.AidedBase.LogProt != null)
                {
                    Context.AidedBase.LogProt.Error(TSChinesePurchaseBaseHelper.GetProtectedString(9540), ex);
                }
            }
        }

        /// <summary>
        /// Shows the message form for the topic named by select, which defaults to
        /// "UserDealPrivacyPolicy", over the given owner window. It has no try block, so failures
        /// propagate to the caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool ShowMassageDialog(Window window, string select = "UserDealPrivacyPolicy")
        {
            if (Context.AidedBase.LogProt != null)
            {
                Context.AidedBase.LogProt.Info("ShowMassageDialog " + select, new object[0]);
            }
            IxdeNia.Views.LinkText.WinMessageForm winMessageForm = new IxdeNia.Views.LinkText.WinMessageForm
            {
                DataContext = new IxdeNia.ViewModels.LinkText.WinMessageFormModel(select)
            };
            winMessageForm.ShowInTaskbar = false;
            winMessageForm.Owner = window;
            winMessageForm.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            CommonAttribute.SetCornerRadius(winMessageForm, TSResourceResetHelper.WinCornerRadius);
            // ShowDialog returns a nullable bool, so comparing it with true maps both false and
            // null to false.
            return winMessageForm.ShowDialog() == true;
        }

		/// <summary>
		/// Returns the executing assembly's version as text, or a fixed fallback string if reading
		/// it throws.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string GetIxdeNiaVersion()
		{
			try
			{
				// A null Version would throw here, and that exception is logged before the
				// fallback string below is returned.
				return Assembly.GetExecutingAssembly().GetName().Version.ToString();
			}
			catch (Exception ex)
			{
				if (Context.AidedBase.LogProt != null)
				{
					Context.AidedBase.LogProt.Error(TSChinesePurchaseBaseHelper.GetProtectedString(9656), ex);
				}
			}
			return TSChinesePurchaseBaseHelper.GetProtectedString(9718);
		}

		/// <summary>
		/// Logs the call, then returns the computer information string from Context.AidedBase
		/// without leading or trailing whitespace.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string GetComputerInformation()
		{
			if (Context.AidedBase.LogProt != null)
			{
				Context.AidedBase.LogProt.Info(TSChinesePurchaseBaseHelper.GetProtectedString(9736), new object[0]);
			}
			// A null result would throw on Trim, and this method does not catch that exception.
			return Context.AidedBase.ComputerInformation().Trim();
		}

        /// <summary>
        /// Passes the numeric id to vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb and returns the
        /// string it produces. The log messages and the version fallback above depend on this.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static string GetProtectedString(int id)
        {
            return vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(id);
        }
    }
}
