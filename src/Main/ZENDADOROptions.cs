/*
 * Keeps a unit's option letters as a string without repeats and converts between that string and
 * the bracketed text form. Set(String) parses text: bracketed letters are lowered, and a bare R
 * becomes r with an O added at the front. ToString reverses only the r case, writing it as [R]. A
 * failed parse leaves isValid false, and ToString then returns an empty string. Clear, SetOptions
 * and the copy forms set or copy validity directly.
 */
using System;
using System.Text;

namespace Main
{
    class ZENDADOROptions
    {
        private StringBuilder optionsBuffer = new StringBuilder();
        private bool          isValid;

        public ZENDADOROptions()
        {
            Clear();
        }


        public ZENDADOROptions(ZENDADOROptions zendadorOptions)
        {
            SetOptions(zendadorOptions.GetOptions());
            isValid = zendadorOptions.IsValid();
        }


        public void Clear()
        {
            isValid = true;
            optionsBuffer.Length = 0;
        }


        public String GetOptions()
        {
            return optionsBuffer.ToString();
        }


        public void SetOptions(String options)
        {
            optionsBuffer.Length = 0;
            optionsBuffer.Append(options);
            isValid = true;
        }


        /// <summary>
        /// A letter already present is ignored, so the letters keep the order in which each first
        /// appeared.
        /// </summary>
        public void AppendOption(char option)
        {
            if(!IsOption(option))
            {
                optionsBuffer.Append(option);
            }
        }


        public bool IsOption(char option)
        {
            int index;

            int len = optionsBuffer.Length;
            for(index=0;index<len;index++)
            {
                if(optionsBuffer[index] == option)
                {
                    return true;
                }
            }
            return false;
        }


        public bool IsValid()
        {
            return isValid;
        }


        public bool IsOEM()
        {
            return optionsBuffer.ToString().IndexOf('O') >= 0;
        }

        /// <summary>
        /// Compares the letters in order, so the same letters in a different order are not equal.
        /// </summary>
        public bool IsEqual(ZENDADOROptions opts)
        {
          return optionsBuffer.ToString().Equals(opts.optionsBuffer.ToString());
        }


        /// <summary>
        /// Example "AB[C]R" gives "OABcr". Bracketed letters are lowered, and a lone 'R' becomes
        /// 'r' and puts 'O' first. An empty string throws at the first character read.
        /// </summary>
        public bool Set(String optionsString)
        {
            int index;


            optionsBuffer.Length = 0;
            // Cleared and marked invalid first; an early return keeps the letters read so far, but
            // the options stay invalid.
            isValid = false;
            index = 0;
            do
            {
                char c0 = optionsString[index++];

                if(c0 == '[')
                {
                    // A '[' must be followed by a letter and a ']', so "A[C" fails.
                    if(index+1 >= optionsString.Length)
                    {
                        return false;
                    }
                    // Bracketed letters skip the R rule, so "[R]" adds 'r' without inserting 'O'.
                    c0 = char.ToLower(optionsString[index++]);
                    char c1 = optionsString[index++];
                    if(c1 != ']')
                    {
                        return false;
                    }
                }
                else if(c0 == 'R')
                {
                    if(!IsOEM())
                    {
                        // 'O' is inserted only once, so "RR" gives "Or".
                        optionsBuffer.Insert(0,"O");
                    }
                    c0 = 'r';
                }
                AppendOption(c0);
            }
            while(index < optionsString.Length);
            isValid = true; //If we are here the string is fine
            return true;
        }


        public bool Set(ZENDADOROptions zendadorOptions)
        {
            isValid = zendadorOptions.isValid;
            optionsBuffer.Length = 0;
            optionsBuffer.Append(zendadorOptions.optionsBuffer);
            return isValid;
        }


        public String ToString()
        {
            StringBuilder str = new StringBuilder();

            if(isValid)
            {
                int index;
                int limit = optionsBuffer.Length;
                for(index=0;index<limit;index++)
                {
                    char code = optionsBuffer[index];
                    // Letters "OABcr" print as "OABc[R]"; other lowercase letters print without
                    // brackets.
                    if(code == 'r')
                    {
                        str.Append("[R]");
                    }
                    else
                    {
                        str.Append(code);
                    }
                }
            }
            return str.ToString();
        }
    }
}
