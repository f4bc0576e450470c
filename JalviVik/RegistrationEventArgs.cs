using System;

namespace JalviVik
{

    //control class for event arguments
    public class RegistrationEventArgs : EventArgs
    {
        ///<summary>
        ///result of what was typed into input box
        ///</summary>
        public readonly string result;
        /// <param name="result">result of what was typed into input box</param>
        public RegistrationEventArgs(string result)
        {
            // Stored unchanged, including null or empty, and readonly so handlers cannot alter it.
            this.result = result;
        }
    }
}
