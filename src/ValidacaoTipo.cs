/*
 * Column rule that accepts a cell when its edited text converts to TypeToValidate. If MaxLenght is
 * non-zero, the converted value's text must also be no longer than MaxLenght. Validar follows the
 * same steps as ValidacaoCustomizada: empty optional cells pass, while empty required cells and
 * failed conversions turn yellow and set message. Every failure sets ImportacaoDeNotas.IsValid to
 * false. This class never sets a tooltip or restores the white background; formataValores restores
 * the white background when formatting succeeds.
 */
using System;
using System.Windows.Forms;

namespace ImportacaoDeNotas
{

    public class ValidacaoTipo : Validacao
    {
        public Type TypeToValidate { get; set; }
        /// <summary>
        /// Zero means no length limit. The three-argument constructor leaves it at zero.
        /// </summary>
        public int MaxLenght { get; set; }
        public bool ObrigatoryCol { get; set; }

        public ValidacaoTipo(DataGridViewColumn column, Type type, bool isObrigatory)
            : base(column)
        {
            this.ObrigatoryCol = isObrigatory;
            this.TypeToValidate = type;
        }

        public ValidacaoTipo(DataGridViewColumn column, Type type, bool isObrigatory, int maxLenght)
            : base(column)
        {
            this.ObrigatoryCol = isObrigatory;
            this.TypeToValidate = type;
            this.MaxLenght = maxLenght;
        }

        public override bool Validar(DataGridViewRow row, Form form, ref string message)
        {
            object value = row.Cells[base.Column.Name].EditedFormattedValue;

            bool validated;

            if (!this.ObrigatoryCol && String.IsNullOrEmpty(value.ToString()))
            {
                validated = true;
            }
            else
                if (this.ObrigatoryCol && String.IsNullOrEmpty(value.ToString()))
            {
                validated = false;
                message = "A coluna " + row.DataGridView.Columns[Column.Name].HeaderText + " é de preenchimento Obrigatório";
                row.Cells[base.Column.Name].Style.BackColor = System.Drawing.Color.Yellow;
            }
            else
            {
                validated = this.ValidateGeneric(value);
                if (!validated)
                {
                    message = "A coluna " + row.DataGridView.Columns[Column.Name].HeaderText + " esta com valor incorreto na linha " + (row.Index + 1);
                    row.Cells[base.Column.Name].Style.BackColor = System.Drawing.Color.Yellow;
                }
            }
            if (!validated)
            {
                ImportacaoDeNotas.IsValid = false;
            }
            return validated;
        }

        private bool ValidateGeneric(object value)
        {
            try
            {
                // Convert.ChangeType parses with the current culture. Format, overflow and cast
                // exceptions all end in the catch below as invalid.
                object newValue = Convert.ChangeType(value, TypeToValidate);

                // Length is measured after conversion. "007" checked as int becomes 7, so it
                // counts as one character.
                if (MaxLenght != 0 && newValue.ToString().Length > MaxLenght)
                    return false;
            }
            catch (Exception)
            {
                return false;
            }

            return true;
        }
    }
}
