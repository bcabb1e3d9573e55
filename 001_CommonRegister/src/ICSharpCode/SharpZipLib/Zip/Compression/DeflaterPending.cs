/*
 * Holds the deflater's pending compressed output in a buffer sized from the default memory level.
 * It logs the call stack whenever an instance is created, and offers static hooks for runtime
 * setup and fixed enabled or disabled answers.
 */
namespace ICSharpCode.SharpZipLib.Zip.Compression
{
    /// <summary>
    /// This class stores the pending output of the Deflater.
    /// </summary>
    public class DeflaterPending : PendingBuffer
    {
        #region Constructors

        /// <summary>
        /// Buffer size is 2 raised to DEFAULT_MEM_LEVEL plus 8, so each extra memory level doubles
        /// the buffer.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DeflaterPending() : base(1 << (DeflaterConstants.DEFAULT_MEM_LEVEL + 8))
        {
            // Runs after the base buffer is allocated, once per new instance.
            TELDEVIA.Utility.GeneralUtility.LogCallStack();
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void InitializeRuntime()
        {
            cH8IXcwQY4Peh2qpAn.xrUtBVoaXtCT6B0w6a.Q0omRSdzoydl2();
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool IsEnabled()
        {
            // Always true, regardless of any instance or setting.
            return true;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool IsDisabled()
        {
            // Always false, the opposite of IsEnabled.
            return false;
        }
        #endregion
    }
}
