/*
 * Suspends painting of a Windows Forms form for the life of a using block by sending WM_SETREDRAW
 * through user32 SendMessage. The constructor turns redraw off at once. Dispose turns it back on
 * and, unless told otherwise, calls Refresh so that changes made while suspended become visible.
 */
using System;
using System.Runtime.InteropServices;

namespace CFormRedrawSuspension
{
    /// <summary>
    /// Until Dispose runs, the form does not paint, so the instance should be held in a using block
    /// that covers only the batch of updates.
    /// </summary>
    internal class CLASS_FormRedrawSuspension : IDisposable
    {
        private System.Windows.Forms.Form targetForm; // 中断したいフォーム
        private bool bRefresh;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CLASS_FormRedrawSuspension(System.Windows.Forms.Form inForm)
        {
            targetForm = inForm;
            bRefresh = true; // 初期値
            SendSetRedrawMessage(false); // フォームの再描画中断
        }

        /// <summary>
        /// コンストラクタ、再描画設定付
        /// </summary>
        public CLASS_FormRedrawSuspension(System.Windows.Forms.Form inForm, bool inbRefresh)
        {
            targetForm = inForm;
            // Passing false makes Dispose skip Refresh, leaving the caller to repaint the form.
            bRefresh = inbRefresh; // 初期値
            SendSetRedrawMessage(false); // フォームの再描画中断
        }

        /// <summary>
        /// 破棄処理
        /// </summary>
        public void Dispose()
        {
            // Redraw must be re-enabled before Refresh; while WM_SETREDRAW is off, the refresh
            // would paint nothing.
            SendSetRedrawMessage(true); // フォームの再描画再開

            if (bRefresh)
            {
                targetForm.Refresh(); // フォームの再描画
            }
        }

        /// <summary>
        /// 対象フォームに対して、再描画の抑制・再開処理を送信する
        /// </summary>
        /// <param name="inbEnableRedraw">false: 再描画を抑制, そうでない: 再開</param>
        private void SendSetRedrawMessage(bool inbEnableRedraw)
        {
            // Reading targetForm.Handle creates the window handle if it does not exist yet. wParam
            // 1 enables painting and 0 suspends it.
            NativeMethods.SendMessage(
                targetForm.Handle, // ウィンドウ・ハンドル
                NativeMethods.WM_SETREDRAW, // 再描画の抑制／再開の指定
                inbEnableRedraw ? new IntPtr(1) : IntPtr.Zero, // 再開の場合、0以外
                IntPtr.Zero); // （未使用）
        }

        /// <summary>
        /// P/Invoke定義
        /// </summary>
        private class NativeMethods
        {
            /// <summary>
            /// 再描画を抑止／再開するメッセージ
            /// </summary>
            internal const uint WM_SETREDRAW = 0x000B;

            /// <summary>
            /// ウィンドウ・ハンドルにメッセージを送信するAPI。
            /// </summary>
            [DllImport("user32.dll", EntryPoint = "SendMessage")]
            internal static extern IntPtr SendMessage(IntPtr hWnd, uint dwMsg, IntPtr wParam, IntPtr lParam);

            /// <summary>
            /// The private constructor stops this holder of native declarations from being
            /// instantiated.
            /// </summary>
            private NativeMethods()
            {
            }
        }
    }
}
