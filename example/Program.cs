using System;
using System.Threading;

namespace Valmebex.CommonStuff.Example
{
    /// <summary>
    /// Shows a ValmebexProgressForm with one item per command-line argument. The worker takes each
    /// argument in turn as the caption, then closes the dialog.
    /// </summary>
    public static class Program
    {
        #region Members

        private static ValmebexProgressForm m_Form;

        #endregion

        #region Methods

        [STAThread]
        public static void Main(string[] a_Args)
        {
            m_Form = new ValmebexProgressForm(a_Args.Length, new Thread(Work), a_Args);
            m_Form.ShowDialogEx();
        }

        /// <summary>
        /// Runs on the worker thread that the form starts on Load; a_Params holds the arguments.
        /// </summary>
        private static void Work(object a_Params)
        {
            foreach (string item in (string[]) a_Params)
            {
                Thread.Sleep(500);
                m_Form.Increment(item);
            }
            m_Form.CloseEx();
        }

        #endregion
    }
}
