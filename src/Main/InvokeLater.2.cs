/*
 * Runs a UI update callback on a control's UI thread from a fresh background thread. The
 * constructor stores the control and callback, then starts a thread whose helper object calls
 * Control.Invoke with a delegate that calls ui_Update. Invoke blocks that worker thread, not the
 * caller, until the update finishes.
 */
using System;
using System.Windows.Forms;
using System.Threading;

namespace Main
{
    class InvokeLater
    {
        public InvokeLater(Control control, IF_UIUpdate guiUpdate)
        {
            // When the application quit flag is set, nothing is stored and no thread starts, so
            // the update is dropped.
            if( ! AntiTerm.quitFlag )
            {
                this.control = control;
                this.guiUpdate = guiUpdate;
                myDelegate = new updateFn(updateFnMethod);

                new Thread(new ThreadStart(ThreadFunction)).Start();
            }
        }

        //Method for GUI updating
        public void updateFnMethod()
        {
            guiUpdate.ui_Update();
        }
    

        // Thread run method
        private void ThreadFunction()
        {
            new InvokeLater_ThreadClass(this).Run();
        }

        private delegate void updateFn();

        private updateFn myDelegate;

        private Control control;

        private IF_UIUpdate guiUpdate;

        private class InvokeLater_ThreadClass
        {
            private InvokeLater invokeLater;

            public InvokeLater_ThreadClass(InvokeLater invokeLater)
            {
                this.invokeLater = invokeLater;
            }

            public void Run()
            {
                // Without a window handle the update is skipped silently, since Invoke needs one.
                if (invokeLater.control.IsHandleCreated)
                {
                    try
                    {
                        invokeLater.control.Invoke(invokeLater.myDelegate);
                    }
                    catch (Exception e)
                    {
                        // Suppress the exceptions if this worker thread started
                        // tasks just before this UI instance was destroyed.
                        Console.WriteLine($"InvokeLater Run: {e}");
                    }
                }
            }
        }
    }
}
