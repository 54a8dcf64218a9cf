/*
 * Flag values naming the buttons a custom message box shows; they combine bitwise.
 */
using System;

namespace ImportacaoDeNotas
{
    [Flags]
    public enum ButtonOptions
    {
        Ok = 1,
        Cancel = 2,
        Copy = 4
    }
}
