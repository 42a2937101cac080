/*
 * Runs a UI update without blocking the caller. The constructor starts a new thread, and that
 * thread calls Control.Invoke, which waits there while the control's UI thread calls ui_Update on
 * the given object. Once AntiTerm.quitFlag is set, no thread starts and the fields stay unset.
 */
using System;
using System.Threading;
using System.Windows.Forms;

namespace Main
{
    class InvokeLater
    {
        private delegate void updateFn ();
        private updateFn myDelegate;

        private class InvokeLater_ThreadClass
        {
            private InvokeLater invokeLater;

            public InvokeLater_ThreadClass (InvokeLater invokeLater)
            {
                this.invokeLater = invokeLater;
            }

            public void Run ()
            {
                // If the control has no handle yet, the update is dropped. Exceptions thrown by
                // ui_Update come back through Invoke and are logged here.
                if (invokeLater.control.IsHandleCreated)
                {
                    try
                    {
                        invokeLater.control.Invoke (invokeLater.myDelegate);                        
                    }
                    catch (Exception e)
                    {
                        Console.WriteLine("InvokeLater Run: "+e);
                    }
                }
            }
        }
        

        private Control control;
        private IF_UIUpdate guiUpdate;

        public InvokeLater (Control control, IF_UIUpdate guiUpdate)
        {
            if (! AntiTerm.quitFlag)
            {
                this.control = control;
                this.guiUpdate = guiUpdate;
                this.myDelegate = new updateFn (updateFnMethod);
                new Thread (new ThreadStart (this.ThreadFunction)).Start ();
            }
        }

        public void updateFnMethod ()
        {
            guiUpdate.ui_Update ();
        }

        private void ThreadFunction ()
        {
            new InvokeLater_ThreadClass (this).Run ();
        }
    }
}
