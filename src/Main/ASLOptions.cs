/*
 * Keeps a product's option letters as a string with no repeats, parsed by Set(string) and rendered
 * back by ToString. Bracketed letters are stored in lower case and '!' is stored as 'd'. A plain
 * 'R' also puts 'O' first, which IsOEM then reports. isValid is false only after a Set(string)
 * that did not finish, or when copied from such an object.
 */
namespace Main
{
    internal class ASLOptions
    {
        private System.Text.StringBuilder optionsBuffer = new System.Text.StringBuilder();
        private bool isValid;

        public ASLOptions()
        {
            this.Clear();
        }

        /// <summary>
        /// The field initializer has already created optionsBuffer, so SetOptions can fill it here.
        /// </summary>
        public ASLOptions(ASLOptions aslOptions)
        {
            this.SetOptions(aslOptions.GetOptions());
            this.isValid = aslOptions.IsValid();
        }

        public void Clear()
        {
            this.isValid = true;
            this.optionsBuffer.Length = 0;
        }

        public string GetOptions()
        {
            return this.optionsBuffer.ToString();
        }

        public void SetOptions(string options)
        {
            this.optionsBuffer.Length = 0;
            this.optionsBuffer.Append(options);
            this.isValid = true;
        }

        /// <summary>
        /// Letters already present are skipped, so each letter appears at most once and keeps its
        /// first position.
        /// </summary>
        public void AppendOption(char option)
        {
            if (!this.IsOption(option))
            {
                this.optionsBuffer.Append(option);
            }
        }

        public bool IsOption(char option)
        {
            int len = this.optionsBuffer.Length;
            for (int index = 0; index < len; ++index)
            {
                if (this.optionsBuffer[index] == option)
                {
                    return true;
                }
            }
            return false;
        }

        public bool IsValid()
        {
            return this.isValid;
        }

        public bool IsOEM()
        {
            return this.optionsBuffer.ToString().IndexOf('O') >= 0;
        }

        /// <summary>
        /// Compares letter order as well as content, so "AB" and "BA" are unequal.
        /// </summary>
        public bool IsEqual(ASLOptions opts)
        {
            return this.optionsBuffer.ToString().Equals(opts.optionsBuffer.ToString());
        }

        /// <summary>
        /// Example: "AR[R]!" gives A; then 'R' puts 'O' in front and is appended ("OAR"), "[R]"
        /// adds 'r' and '!' adds 'd', leaving "OARrd". Callers must pass a non-empty string,
        /// because the first character is read before any length check.
        /// </summary>
        public bool Set(string optionsString)
        {
            this.optionsBuffer.Length = 0;
            this.isValid = false;
            int ptr = 0;
            do
            {
                char ch = optionsString[ptr++];
                if (ch == '[')
                {
                    // A '[' needs both a letter and a ']' after it. On failure, false is returned
                    // with isValid false and the letters parsed so far left in the buffer.
                    if (ptr + 1 >= optionsString.Length)
                    {
                        return false;
                    }
                    ch = char.ToLower(optionsString[ptr++]);
                    if (optionsString[ptr++] != ']')
                    {
                        return false;
                    }
                }
                else
                {
                    if (ch == '!')
                    {
                        ch = 'd';
                    }
                    else if (ch == 'R' && !this.IsOEM())
                    {
                        this.optionsBuffer.Insert(0, 'O');
                    }
                }
                this.AppendOption(ch);
            } while (ptr < optionsString.Length);
            this.isValid = true;
            return true;
        }

        public bool Set(ASLOptions aslOptions)
        {
            this.isValid = aslOptions.isValid;
            this.optionsBuffer.Length = 0;
            this.optionsBuffer.Append(aslOptions.optionsBuffer);
            return this.isValid;
        }

        /// <summary>
        /// An invalid set renders as an empty string. A valid "OARrd" renders as "OAR[R]d", with
        /// the lower-case 'r' shown in bracketed form.
        /// </summary>
        public string ToString()
        {
            System.Text.StringBuilder buffer = new System.Text.StringBuilder();
            if (this.isValid)
            {
                int olen = this.optionsBuffer.Length;
                for (int ptr = 0; ptr < olen; ++ptr)
                {
                    char option = this.optionsBuffer[ptr];
                    if (option == 'r')
                    {
                        buffer.Append("[R]");
                    }
                    else
                    {
                        buffer.Append(option);
                    }
                }
            }
            return buffer.ToString();
        }
    }
}
