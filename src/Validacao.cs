/*
 * Base rule tying a grid column to the DataType that formataValores uses to pick a formatter. By
 * default, Validar accepts every row.
 */
using System;
using System.Windows.Forms;

namespace ImportacaoDeNotas
{
    public class Validacao
    {
        public DataGridViewColumn Column { get; set; }
        public Validacao(DataGridViewColumn column)
        {
            this.Column = column;
        }

        public virtual bool Validar(DataGridViewRow row, Form form, ref string message)
        {
            return true;
        }

        public Type DataType { get; set; }
    }
}
