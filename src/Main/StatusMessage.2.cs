using System;


namespace Main
{
    class StatusMessage
    {
        
        // StatusMessage.set("Hello world..."); sets the status line message to "Hello world..."
        public static void set(String text)
        {
            // This lets any class set the status message without a StatusLine reference.
            AntiTerm.SetStatusLine(text);
        }

    }
}
