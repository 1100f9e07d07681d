// Stands in for Java's java.lang.StringBuilder as Mono.Android binds it (Length, CharAt, Insert,
// DeleteCharAt): a plain character buffer.
namespace Java.Lang
{
    public sealed partial class StringBuilder : Object
    {
        readonly System.Text.StringBuilder buffer;

        public StringBuilder (string str)
        {
            buffer = new System.Text.StringBuilder (str ?? "");
        }

        public int Length () => buffer.Length;

        public char CharAt (int index) => buffer [index];

        public StringBuilder Insert (int offset, char c)
        {
            buffer.Insert (offset, c);
            return this;
        }

        public StringBuilder DeleteCharAt (int index)
        {
            buffer.Remove (index, 1);
            return this;
        }

        public override string ToString () => buffer.ToString ();
    }
}
