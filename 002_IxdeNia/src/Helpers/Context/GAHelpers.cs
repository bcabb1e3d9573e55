/*
 * Sends purchase-dialog analytics events through the GA port of AidedBase and, when a debug marker
 * file sits next to the executable, also appends each event to a local log. Every public wrapper
 * pairs one of five category strings with a fixed action text and passes both to SendGAReport,
 * which then calls WriteGALogFile when the marker file exists. The timing wrappers turn a start
 * time into whole seconds elapsed, rounded up, and send that number as the label. The only shared
 * mutable state is _isFirstStrat, which limits GAOpenBuyDialog to one report until other code sets
 * it back to true. Exceptions raised inside SendGAReport and WriteGALogFile are caught and logged,
 * not passed to the caller.
 */
using System;
using System.IO;
using System.Text;
using TS.Base;

namespace IxdeNia.Helpers.Context
{
    internal class GAHelpers
    {
        /// <summary>
        /// Category names sent as the GA category argument, one per stage of the purchase flow; the
        /// wrappers below pick one each, so changing a value here renames every event in that
        /// group.
        /// </summary>
        private static readonly string _buyModule = "Buy Module";
        private static readonly string _goodsInfoPageCollect = "Goods Info Page Collect";
        private static readonly string _paymentPageCollect = "Payment Page Collect";
        private static readonly string _orderPageCollect = "Order Page Collect";
        private static readonly string _productPerformance = "Product Performance";

        /// <summary>
        /// Log path under the application base directory; WriteGALogFile creates the Log folder if
        /// it is missing before opening this file.
        /// </summary>
        private static string gaLogFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"Log", "GABuyDialog.log");

        /// <summary>
        /// Starts true and is cleared by GAOpenBuyDialog after its first report; because it is
        /// internal and not synchronized, other code in the assembly can set it back to true to
        /// allow another "opened" event.
        /// </summary>
        internal static bool _isFirstStrat = true;

        /// <summary>
        /// send GA report
        /// </summary>
        /// <param name="category"></param>
        /// <param name="action"></param>
        /// <param name="label"></param>
        public static void SendGAReport(string category, string action, string label = "")
        {
            string ProductID;

            try
            {
                #region send report

                // Every report goes to this one tracking ID, with the same fixed event source name
                // passed alongside it.
                ProductID = "UA-00000000-0";

                var gaBase = AidedBase.GABasePort;
                // When the port is null nothing is sent, but the debug log below is still written
                // if the marker file exists.
                if (gaBase != null)
                {
                    gaBase.SendGAReport(0, ProductID, "Embedded Purchase BP", category, action, label, true);
                }
                #endregion

                #region save report log
                // Local logging is opt-in: only the existence of TSGADebug.ini in the base
                // directory is checked, and its contents are never read.
                if (File.Exists(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"TSGADebug.ini")))
                {
                    WriteGALogFile(category, action, label);
                }
                #endregion
            }
            catch (Exception e)
            {
                // Exceptions from the port call or the file check end up here; WriteGALogFile
                // handles its own failures, so none of them reach this point.
                AidedBase.LogProt?.Error("Send GA Report failed" + e.Message, e);
            }
        }

        /// <summary>
        /// save GA log(GABuyDialog.log)
        /// </summary>
        /// <param name="category"></param>
        /// <param name="action"></param>
        /// <param name="label"></param>
        public static void WriteGALogFile(string category, string action, string label = "")
        {
            FileStream file = null;

            try
            {
                var sb = new StringBuilder();
                // Local time with milliseconds, so entries written within the same second can
                // still be told apart.
                sb.Append(DateTime.Now.ToString("[yyyy-MM-dd HH:mm:ss.fff] "));
                sb.Append("Category: " + category);
                // Pads each value to 32 characters, not counting its prefix: "Buy Module" (10
                // chars) gets 22 spaces, and Math.Max gives 0 for values of 32 or more, where a
                // negative count would make Append throw. A null category or action fails here,
                // and a null label fails on the padding line for the label; the entry is then
                // dropped by the catch below.
                sb.Append(' ', Math.Max(0, 32 - category.Length));

                sb.Append("Action: " + action);
                sb.Append(' ', Math.Max(0, 32 - action.Length));

                sb.Append("Label: " + label);
                sb.Append(' ', Math.Max(0, 32 - label.Length));
                sb.Append("\r\n");

                // Builds the folder path by plain concatenation, so it names the same folder as
                // gaLogFile only when BaseDirectory ends with a directory separator.
                if (!Directory.Exists(AppDomain.CurrentDomain.BaseDirectory + @"Log"))
                {
                    Directory.CreateDirectory(AppDomain.CurrentDomain.BaseDirectory + @"Log");
                }

                // OpenOrCreate keeps the existing contents, and FileShare.ReadWrite lets other
                // handles read or write the log while this one is open.
                using (file = new FileStream(gaLogFile, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.ReadWrite))
                {
                    // Moving to the end turns the write into an append; without this line the
                    // stream starts at position 0 and overwrites the oldest entries.
                    file.Position = file.Length;
                    // GetBytes emits no byte-order mark, so appended lines hold only the text
                    // itself.
                    byte[] bytes = System.Text.Encoding.UTF8.GetBytes(sb.ToString());
                    file.Write(bytes, 0, bytes.Length);

                }
            }
            catch (Exception e)
            {
                // The using block has already closed the stream when the exception comes from
                // within it, so only a stream still open is flushed and closed here; an
                // exception thrown earlier leaves file null and skips this step.
                if (file != null && file.CanWrite)
                {
                    file.Flush();
                    file.Close();
                    file = null;
                }

                AidedBase.LogProt?.Error("Write GA Report Log File failed" + e.Message, e);
            }
        }

        /// <summary>
        /// GAOpenBuyDialog
        /// </summary>
        public static void GAOpenBuyDialog()
        {
            // The check and the reset are separate steps, so two threads calling at once could
            // both send the event.
            if (_isFirstStrat)
            {
                SendGAReport(_buyModule, "Purchase Pannel opened in this round of guiding", "");
                _isFirstStrat = false;
            }
        }

        /// <summary>
        /// GABuyDialogClose
        /// </summary>
        /// <param name="label"></param>
        public static void GACloseBuyDialog(string label)
        {
            // The label is passed through unchanged, so the caller decides what it records about
            // the close.
            SendGAReport(_buyModule, "Close Purchase Pannel", label);
        }

        /// <summary>
        /// GAOnlineServiceClicks
        /// </summary>
        public static void GAOnlineServiceClicks()
        {
            SendGAReport(_buyModule, "Online Customer Service Clicks", "");
        }

        /// <summary>
        /// GAWebSiteUrlClicks
        /// </summary>
        public static void GAWebSiteUrlClicks()
        {
            SendGAReport(_buyModule, "Website Url Clicks", "");
        }

        /// <summary>
        /// GAVerificationCodeClickCount
        /// </summary>
        public static void GAVerificationCodeClickCount()
        {
            // This wrapper and the others through GAWebSiteUrlClicksFromToast report under the
            // goods-info page category.
            SendGAReport(_goodsInfoPageCollect, "Verification Code Clicks Count", "");
        }

        /// <summary>
        /// GAGetVerificationCodeSuc
        /// </summary>
        public static void GAGetVerificationCodeSuc()
        {
            SendGAReport(_goodsInfoPageCollect, "Get Verification Code Suc", "");
        }

        /// <summary>
        /// GAGetVerificationCodeFailed
        /// </summary>
        public static void GAGetVerificationCodeFailed()
        {
            SendGAReport(_goodsInfoPageCollect, "Get Verification Code Failed", "");
        }

        /// <summary>
        /// GAReasonOfGetVerifCodeFailed
        /// </summary>
        /// <param name="label"></param>
        public static void GAReasonOfGetVerifCodeFailed(string label)
        {
            SendGAReport(_goodsInfoPageCollect, "Reason Of Get Verify Code Failed", label);
        }

        /// <summary>
        /// GADiscountCodeClicks
        /// </summary>
        public static void GADiscountCodeClicks()
        {
            SendGAReport(_goodsInfoPageCollect, "Discount Code Clicks", "");
        }

        /// <summary>
        /// GAPayButtonClicks
        /// </summary>
        public static void GAPayButtonClicks(string label)
        {
            SendGAReport(_goodsInfoPageCollect, "Pay Button Clicks", label);
        }

        /// <summary>
        /// GAPaySubmitSuc
        /// </summary>
        public static void GAPaySubmitSuc()
        {
            SendGAReport(_goodsInfoPageCollect, "Pay Submit Suc", "");
        }

        /// <summary>
        /// GAPaySubmitFailed
        /// </summary>
        public static void GAPaySubmitFailed()
        {
            SendGAReport(_goodsInfoPageCollect, "Pay Submit Failed", "");
        }

        /// <summary>
        /// GAPaySubmitFailedReason
        /// </summary>
        /// <param name="label"></param>
        public static void GAPaySubmitFailedReason(string label)
        {
            // The action text matches the one in GAPayFailedReason, so only the category tells
            // these two events apart.
            SendGAReport(_goodsInfoPageCollect, "Pay Failed Reason", label);
        }

        /// <summary>
        /// GAScrollLeftClicks
        /// </summary>
        public static void GAScrollLeftClicks()
        {
            SendGAReport(_goodsInfoPageCollect, "Scroll Left Clicks", "");
        }

        /// <summary>
        /// GAScrollRightClicks
        /// </summary>
        public static void GAScrollRightClicks()
        {
            SendGAReport(_goodsInfoPageCollect, "Scroll Right Clicks", "");
        }

        /// <summary>
        /// GAScrollDotsClicks
        /// </summary>
        public static void GAScrollDotsClicks()
        {
            SendGAReport(_goodsInfoPageCollect, "Scroll Dots Clicks", "");
        }

        /// <summary>
        /// GASelectPrivacy
        /// </summary>
        public static void GASelectPrivacy()
        {
            SendGAReport(_goodsInfoPageCollect, "Select Privacy", "");
        }

        /// <summary>
        /// GADeselectPrivacy
        /// </summary>
        public static void GADeselectPrivacy()
        {
            SendGAReport(_goodsInfoPageCollect, "Deselect Privacy", "");
        }

        /// <summary>
        /// GAPrivacyClicks
        /// </summary>
        public static void GAPrivacyClicks()
        {
            SendGAReport(_goodsInfoPageCollect, "Privacy Clicks", "");
        }

        /// <summary>
        /// GATermsConditionsClicks
        /// </summary>
        public static void GATermsConditionsClicks()
        {
            SendGAReport(_goodsInfoPageCollect, "TermsConditions Clicks", "");
        }

        /// <summary>
        /// GAHttpSecurityToastTimes
        /// </summary>
        public static void GAHttpSecurityToastTimes()
        {
            SendGAReport(_goodsInfoPageCollect, "Http Security Toast Times", "");
        }

        /// <summary>
        /// GAWebSiteUrlClicksFromToast
        /// </summary>
        public static void GAWebSiteUrlClicksFromToast()
        {
            SendGAReport(_goodsInfoPageCollect, "WebSite Url Clicks From Toast", "");
        }

        /// <summary>
        /// GARefreshQRCode
        /// </summary>
        public static void GARefreshQRCode()
        {
            // The wrappers from here to GAPayFailedReason report under the payment page category.
            SendGAReport(_paymentPageCollect, "Refresh QR Code", "");
        }

        /// <summary>
        /// GAPaymentSuc
        /// </summary>
        public static void GAPaymentSuccessful()
        {
            SendGAReport(_paymentPageCollect, "Payment Successful", "");
        }

        /// <summary>
        /// GAPaymentTimeOut
        /// </summary>
        public static void GAPaymentTimeOut()
        {
            SendGAReport(_paymentPageCollect, "Payment Timeout", "");
        }

        /// <summary>
        /// GAPaymentMethodOfSuc
        /// </summary>
        /// <param name="label"></param>
        public static void GAPaymentMethodOfSuc(string label)
        {
            SendGAReport(_paymentPageCollect, "Payment Method Of Suc", label);
        }

        /// <summary>
        /// GAPayGoodsInfo
        /// </summary>
        /// <param name="label"></param>
        public static void GAPayGoodsInfo(string label)
        {
            SendGAReport(_paymentPageCollect, "Pay Goods Info", label);
        }

        /// <summary>
        /// GAReturnButtonClicks
        /// </summary>
        /// <param name="label"></param>
        public static void GAReturnButtonClicks(string label)
        {
            SendGAReport(_paymentPageCollect, "Return Button Clicks", label);
        }

        /// <summary>
        /// GAPayFailedReason
        /// </summary>
        /// <param name="label"></param>
        public static void GAPayFailedReason(string label)
        {
            SendGAReport(_paymentPageCollect, "Pay Failed Reason", label);
        }

        /// <summary>
        /// GAAutoRegisteResultSuc
        /// </summary>
        public static void GAAutoRegisteResultSuc()
        {
            // The wrappers from here to GAActivateClicks report under the order page category.
            SendGAReport(_orderPageCollect, "Auto Registe Result Suc", "");
        }

        /// <summary>
        /// GAAutoRegisteFailedReason
        /// </summary>
        /// <param name="label"></param>
        public static void GAAutoRegisteFailedReason(string label)
        {
            SendGAReport(_orderPageCollect, "Auto Registe Failed Reason", label);
        }

        /// <summary>
        /// GASysVersionForRegisteFailed
        /// </summary>
        /// <param name="label"></param>
        public static void GASysVersionForRegisteFailed(string label)
        {
            SendGAReport(_orderPageCollect, "Sys Version For Registe Failed", label);
        }

        /// <summary>
        /// GARegistAgainTimes
        /// </summary>
        public static void GARegistAgainTimes()
        {
            SendGAReport(_orderPageCollect, "Regist Again Times", "");
        }

        /// <summary>
        /// GACopyButtonClicks
        /// </summary>
        public static void GACopyButtonClicks()
        {
            SendGAReport(_orderPageCollect, "Copy Button Clicks", "");
        }

        /// <summary>
        /// GAActivateClicks
        /// </summary>
        public static void GAActivateClicks()
        {
            SendGAReport(_orderPageCollect, "Activate Button Clicks", "");
        }

        /// <summary>
        /// GAGoodsDataLoadTime
        /// </summary>
        /// <param name="dateTime"></param>
        public static void GAGoodsDataLoadTime(DateTime dateTime)
        {
            string value;
            DateTime now;
            double span;

            now = DateTime.Now;
            // Ticks are 100 ns, so dividing by 10,000,000 gives seconds, and Ceiling rounds up: a
            // start 2.3 s ago gives 3. Ticks ignore DateTimeKind, so the start time must be local
            // like DateTime.Now; a UTC start would shift the result by the UTC offset, and a start
            // later than now gives zero or a negative value.
            span = Math.Ceiling((now.Ticks - dateTime.Ticks) / 10000000.0);

            // Ceiling leaves a whole number, so the label has no decimal separator, for example
            // "3".
            value = span.ToString();
            SendGAReport(_productPerformance, "Goods Data Load Time", value);
        }

        /// <summary>
        /// GAPaySubmitTime
        /// </summary>
        /// <param name="dateTime"></param>
        public static void GAPaySubmitTime(DateTime dateTime)
        {
            string value;
            DateTime now;
            double span;

            now = DateTime.Now;
            // Same whole-second rounding as GAGoodsDataLoadTime, measured from the caller's start
            // time to now.
            span = Math.Ceiling((now.Ticks - dateTime.Ticks) / 10000000.0);

            value = span.ToString();
            SendGAReport(_productPerformance, "Pay Submit Time", value);
        }

        /// <summary>
        /// GAReloadQRCodeTime
        /// </summary>
        /// <param name="dateTime"></param>
        public static void GAReloadQRCodeTime(DateTime dateTime)
        {
            string value;
            DateTime now;
            double span;

            now = DateTime.Now;
            // Same elapsed-seconds calculation as above, reported under the performance category
            // as the QR code reload time.
            span = Math.Ceiling((now.Ticks - dateTime.Ticks) / 10000000.0);

            value = span.ToString();
            SendGAReport(_productPerformance, "Reload QR Code Time", value);
        }

        /// <summary>
        /// GAPaySucTime
        /// </summary>
        /// <param name="dateTime"></param>
        public static void GAPaySucTime(DateTime dateTime)
        {
            string value;
            DateTime now;
            double span;

            now = DateTime.Now;
            // Same elapsed-seconds calculation, here ending at the moment payment success is
            // reported.
            span = Math.Ceiling((now.Ticks - dateTime.Ticks) / 10000000.0);

            value = span.ToString();
            SendGAReport(_productPerformance, "Pay Suc Time", value);
        }

        /// <summary>
        /// GAAutoRegistTime
        /// </summary>
        /// <param name="dateTime"></param>
        public static void GAAutoRegistTime(DateTime dateTime)
        {
            string value;
            DateTime now;
            double span;

            now = DateTime.Now;
            // Same elapsed-seconds calculation; the start time comes from the caller, so the
            // measured span covers whatever the caller brackets.
            span = Math.Ceiling((now.Ticks - dateTime.Ticks) / 10000000.0);

            value = span.ToString();
            SendGAReport(_productPerformance, "Auto Registe Time", value);
        }
    }
}
