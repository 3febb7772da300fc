/*
 * Event arguments that hold a single string, set when they are constructed.
 */
using System;
using VirtualInfrastructure;

namespace VpxClient
{
    public class StringEventArgs : EventArgs
    {
        String str;

        public StringEventArgs(String s)
        {
            str = s;
        }

    }
}
