/*
 * Column rule that checks a cell's edited text with a predicate supplied by the caller. An empty
 * optional cell passes and has its highlight and tooltip reset. An empty required cell, or a value
 * the predicate rejects, turns yellow, gets a tooltip and fills message using the column header
 * text. Any failure sets the static ImportacaoDeNotas.IsValid to false, and this class never sets
 * it back to true.
 */
using System;
using System.Windows.Forms;

namespace ImportacaoDeNotas
{
    public class ValidacaoCustomizada : Validacao
    {
        public Func<object, bool> MetodoValidacao { get; set; }
        public bool ObrigatoryCol { get; set; }

        public ValidacaoCustomizada(DataGridViewColumn column, Func<object, bool> validacao, bool isObrigatory)
            : base(column)
        {
            this.ObrigatoryCol = isObrigatory;
            this.MetodoValidacao = validacao;
        }

        public override bool Validar(DataGridViewRow row, Form form, ref string message)
        {
            // EditedFormattedValue is read, so text still being typed in the cell is checked, not
            // just the committed Value.
            object value = row.Cells[base.Column.Name].EditedFormattedValue;

            bool validated;
            // Emptiness is judged on ToString(), so value must not be null here.
            if (!this.ObrigatoryCol && String.IsNullOrEmpty(value.ToString()))
            {
                validated = true;
                row.Cells[base.Column.Name].Style.BackColor = System.Drawing.Color.White;
                row.Cells[base.Column.Name].ToolTipText = null;
            }
            else
                if (this.ObrigatoryCol && String.IsNullOrEmpty(value.ToString()))
            {
                validated = false;
                message = "A coluna " + row.DataGridView.Columns[Column.Name].HeaderText + " é de preenchimento Obrigatório";
                row.Cells[base.Column.Name].Style.BackColor = System.Drawing.Color.Yellow;
                row.Cells[base.Column.Name].ToolTipText = "Esta coluna é de preenchimento obrigatório";
            }
            else
            {
                // The predicate is only called for non-empty values, so it never needs to handle
                // empty text.
                validated = this.MetodoValidacao.Invoke(value);
                if (!validated)
                {
                    // row.Index is zero-based; adding 1 gives the row number as the user counts
                    // it.
                    message = "A coluna " + row.DataGridView.Columns[Column.Name].HeaderText + " esta com valor incorreto na linha " + (row.Index + 1);
                    row.Cells[base.Column.Name].Style.BackColor = System.Drawing.Color.Yellow;
                    row.Cells[base.Column.Name].ToolTipText = "Esta célula possui valores inválidos";
                }
            }
            if (!validated)
            {
                ImportacaoDeNotas.IsValid = false;
            }
            return validated;
        }
    }
}
