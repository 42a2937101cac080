using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;

namespace GarviTec
{
    /// <summary>
    /// Tracks every open GarviTec window so all can be closed or brought forward together; all
    /// access to _list is under lock(_list) because each window runs on its own thread.
    /// </summary>
    class GarviTecHandler
    {
        private static List<GarviTec> _list = new List<GarviTec>();

        public static void Open(string fname)
        {
            // Each window gets its own thread and message loop, so a blocking extraction in one
            // window does not freeze the others.
            Thread t = new Thread(new ParameterizedThreadStart(Show));
            // Windows Forms needs a single-threaded apartment, and it must be set before Start.
            t.SetApartmentState(ApartmentState.STA);
            t.Start(fname);
        }

        public static void Close(GarviTec me)
        {
            lock(_list)
            {
                // An GarviTec that is not in the list is ignored, so calling Close twice does
                // nothing.
                int n = _list.IndexOf(me);
                if(n >= 0)
                    _list.RemoveAt(n);
            }
        }

        public static void Quit()
        {
            lock(_list)
            {
                foreach(GarviTec me in _list)
                    me.Quit();

                _list.Clear();
            }
        }

        public static int NumExtracting()
        {
            int num = 0;

            lock(_list)
            {
                foreach(GarviTec me in _list)
                {
                    if(me.IsExtracting())
                        num++;
                }
            }

            return num;
        }

        public static void MoveExtractingToFront()
        {
            lock(_list)
            {
                foreach(GarviTec me in _list)
                {
                    if(me.IsExtracting())
                        me.MoveToFront();
                }
            }
        }

        private static void Show(object o)
        {
            // Uses the file name passed by Open to this thread's Start.
            GarviTec me = new GarviTec((string)o);
            lock(_list)
            {
                _list.Add(me);
            }

            // Blocks until this window closes, so the thread lives exactly as long as its window.
            Application.Run(me);
        }
    }
}
