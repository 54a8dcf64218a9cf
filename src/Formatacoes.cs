/*
 * Turns raw grid cell text into normalized Brazilian-style strings: decimals, integers, phone
 * numbers, postal codes, dates, state codes and CPF/CNPJ. Each formatter reports a rejected value
 * by setting the ref error string and returning an empty string. formataValores is the entry
 * point: it commits the edit and picks a formatter by the DataType of the Validacao at the same
 * column index. On success it writes the result back and clears the tooltip; on failure it puts
 * the error in the tooltip and can show it through the owning Validacoes form. Most formatters
 * first reduce the input with formataNumeros, so their length checks count the characters it
 * keeps.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

namespace ImportacaoDeNotas
{
    public class Formatacoes : Form
    {
        /// <summary>
        /// Instance overload used by the phone, postal code, date, state and CPF/CNPJ formatters.
        /// It discards the error, so input with two separators just yields an empty string here.
        /// </summary>
        public string formataNumeros(object value)
        {
            string error = String.Empty;
            return formataNumeros(value, ref error);
        }

        /// <summary>
        /// Example: "12,3456" becomes "12.3456" and keeps the digits "123456" with the separator at
        /// index 2. The dot is re-inserted as "12.3456", cut to "12.34" and returned as "12,34".
        /// Input with no separator returns only the kept digits and minus sign.
        /// </summary>
        public static string formataNumeros(object value, ref string error)
        {
            // A comma is treated like a dot so either decimal separator is accepted; a minus sign
            // before the first digit is kept, so a negative value stays negative; every other
            // non-digit character is dropped.
            string inputValue = value.ToString().Replace(",", ".");

            string retorno = String.Empty;

            // currentIndex also advances for the dot, so this ends up as the dot's position in the
            // rebuilt string, counting a kept minus sign.
            int? floatIndex = null;

            // Counted separately so that a second separator can be rejected after the loop instead
            // of silently moving the position.
            int floatCount = 0;

            int currentIndex = 0;

            for (int i = 0; i < inputValue.Length; i++)
            {
                string currentCaractere = inputValue[i].ToString();

                if (currentCaractere == "0"
                    || currentCaractere == "1"
                    || currentCaractere == "2"
                    || currentCaractere == "3"
                    || currentCaractere == "4"
                    || currentCaractere == "5"
                    || currentCaractere == "6"
                    || currentCaractere == "7"
                    || currentCaractere == "8"
                    || currentCaractere == "9"
                    || currentCaractere == "."
                    || (currentCaractere == "-" && currentIndex == 0))
                {

                    if (currentCaractere == ".")
                    {
                        floatIndex = currentIndex;
                        floatCount++;
                        currentIndex++;

                    }
                    else
                    {
                        retorno += inputValue[i].ToString();
                        currentIndex++;
                    }
                }
            }

            if (floatIndex != null)
            {
                if (floatCount > 1)
                {
                    error = "Valor inválido.Apenas uma virgula/ponto é permitido";
                    return "";
                }

                // The dot was left out of retorno during the loop, so it is put back at its
                // recorded position. For example, digits "15" with position 1 become "1.5".
                retorno = retorno.Insert(floatIndex.Value, ".");

                // A separator with nothing before it gets a leading zero, and the position shifts
                // by one to stay on the dot: ".5" becomes "0.5".
                if (retorno.Substring(0, floatIndex.Value).Length == 0)
                {
                    retorno = retorno.Insert(0, "0");
                    floatIndex++;
                }

                // decimalMax counts the dot plus the decimals kept, normally the dot plus two
                // digits. For "1.5", 1 + 3 exceeds the length of 3, so it drops to 2 and nothing
                // is cut. For "12.3456" it stays 3 and everything after index 5 is removed.
                int decimalMax = 3;

                if (floatIndex.Value + 3 > retorno.Length)
                    decimalMax = 2;

                if (retorno.Length > floatIndex.Value + decimalMax)
                    retorno = retorno.Remove(floatIndex.Value + decimalMax, retorno.Length - (floatIndex.Value + decimalMax));

                // The result always uses a comma as its decimal separator, whichever one was
                // typed.
                retorno = retorno.Replace(".", ",");
            }


            return retorno;
        }

        /// <summary>
        /// Keeps only the digits, so signs and separators are dropped: "-1.5" yields "15". It never
        /// writes to error.
        /// </summary>
        public static string formataInteiros(object value, ref string error)
        {
            string inputValue = value.ToString();

            string retorno = String.Empty;

            for (int i = 0; i < inputValue.Length; i++)
            {
                string currentCaractere = inputValue[i].ToString();

                if (currentCaractere == "0"
                    || currentCaractere == "1"
                    || currentCaractere == "2"
                    || currentCaractere == "3"
                    || currentCaractere == "4"
                    || currentCaractere == "5"
                    || currentCaractere == "6"
                    || currentCaractere == "7"
                    || currentCaractere == "8"
                    || currentCaractere == "9"
                    )
                {
                    retorno += inputValue[i].ToString();
                }
            }
            return retorno;
        }

        /// <summary>
        /// After reduction, exactly 10 or 11 characters are accepted, split as area code, prefix
        /// and suffix. "11987654321" becomes "(11) 98765-4321" and "1133334444" becomes "(11)
        /// 3333-4444".
        /// </summary>
        public string formataTelefone(object value, ref string error)
        {
            string inputValue = value as string;
            string somenteNumeros = this.formataNumeros(inputValue);
            string retorno = String.Empty;

            if (somenteNumeros.Length == 10)
            {
                retorno += "(";
                retorno += somenteNumeros.Substring(0, 2);
                retorno += ") ";
                retorno += somenteNumeros.Substring(2, 4);
                retorno += "-";
                retorno += somenteNumeros.Substring(6, 4);
                return retorno;
            }
            else if (somenteNumeros.Length == 11)
            {
                retorno += "(";
                retorno += somenteNumeros.Substring(0, 2);
                retorno += ") ";
                retorno += somenteNumeros.Substring(2, 5);
                retorno += "-";
                retorno += somenteNumeros.Substring(7, 4);
                return retorno;
            }
            else
            {
                error = "Telefone Inválido. Os telefones devem ser informados no padrão (NN) NNNN-NNNN ou (NN) NNNNN-NNNN";
                return String.Empty;
            }
        }

        /// <summary>
        /// The dash typed in "01310-100" is not at position 0, so formataNumeros drops it. The 8
        /// remaining digits are re-masked as "01310-100".
        /// </summary>
        public string formataCep(object value, ref string error)
        {
            string inputValue = value as string;
            string somenteNumeros = this.formataNumeros(inputValue);

            string retorno = String.Empty;

            if (somenteNumeros.Length == 8)
            {
                retorno += somenteNumeros.Substring(0, 5);
                retorno += "-";
                retorno += somenteNumeros.Substring(5, 3);
            }
            else
            {
                error = "Cep Inválido. Os ceps devem ser informados no padrão NNNNN-NNN";
                retorno = String.Empty;
            }
            return retorno;
        }

        /// <summary>
        /// Accepts 8 digits as DDMMAAAA, 4 digits as DDMM in the current year, or 1–2 digits as a
        /// day in the current month and year. Any other length yields the generic format error.
        /// </summary>
        public string formataData(object value, ref string error)
        {
            string inputValue = value as string;
            string somenteNumeros = this.formataNumeros(inputValue);

            string retorno = String.Empty;

            // The 1–2 and 4 digit branches build the whole date on the first pass, and the
            // length-under-10 guard stops the later passes from appending it again. For example,
            // "5" in March of the current year gives "05/03/" plus the year.
            for (int i = 0; i < somenteNumeros.Length; i++)
            {
                if (somenteNumeros.Length == 8)
                {
                    if (i == 1)
                    {
                        retorno += somenteNumeros[i].ToString() + "/";
                    }
                    else if (i == 3)
                    {
                        retorno += somenteNumeros[i].ToString() + "/";
                    }
                    else
                    {
                        retorno += somenteNumeros[i].ToString();
                    }
                }
                else if ((somenteNumeros.Length == 2) || (somenteNumeros.Length == 1))
                {
                    if (retorno.Length < 10)
                    {
                        string mesZero = null;
                        string diaZero = null;
                        if (somenteNumeros.Length == 1)
                        {
                            diaZero = "0";
                        }
                        if (DateTime.Now.Month.ToString().Length == 1)
                        {
                            mesZero = "0";
                        }
                        retorno += diaZero + somenteNumeros + "/" + mesZero + DateTime.Now.Month + "/" + DateTime.Now.Year;
                    }

                }
                else if (somenteNumeros.Length == 4)
                {
                    if (retorno.Length < 10)
                    {
                        retorno += somenteNumeros.Substring(0, 2) + "/" + somenteNumeros.Substring(2, 2) + "/" + DateTime.Now.Year;
                    }
                }
            }


            // Only a complete DD/MM/AAAA string reaches the range checks. The year and month are
            // checked before the day because DateTime.DaysInMonth throws for an out-of-range year
            // or month.
            if (retorno.Length == 10)
            {
                if (Convert.ToInt32(retorno.Substring(6, 4)) > 9999 || Convert.ToInt32(retorno.Substring(6, 4)) < 1)
                {
                    retorno = String.Empty;
                    error = "Ano Invalido";
                    return retorno;
                }
                else if (Convert.ToInt32(retorno.Substring(3, 2)) > 12 || Convert.ToInt32(retorno.Substring(3, 2)) < 1)
                {
                    retorno = String.Empty;
                    error = "Mês Invalido";
                    return retorno;
                }
                else if (Convert.ToInt32(retorno.Substring(0, 2)) > DateTime.DaysInMonth(Convert.ToInt32(retorno.Substring(6, 4)), Convert.ToInt32(retorno.Substring(3, 2)))
                     || Convert.ToInt32(retorno.Substring(0, 2)) < 1)
                {
                    retorno = String.Empty;
                    error = "Dia Invalido";
                    return retorno;
                }

                return retorno;
            }
            else
            {
                retorno = String.Empty;
                error = "Data Inválida. As datas devem ser informadas no padrão DD/MM/AAAA";
            }

            return retorno;
        }

        /// <summary>
        /// Accepts exactly two characters that formataNumeros keeps nothing of, so no digits,
        /// separators or leading minus. The value is returned upper-cased: "sp" becomes "SP".
        /// </summary>
        public string formataUF(object value, ref string error)
        {
            string somenteNumeros = this.formataNumeros(value);

            if (value.ToString().Length == 2 && somenteNumeros.Length == 0)
            {
                return value.ToString().ToUpper();
            }
            else
            {
                error = "UF Inválido. Os UFs devem ser informadas no padrão (2 LETRAS)";
                return String.Empty;
            }
        }

        /// <summary>
        /// Dots, dashes and slashes are removed first. Otherwise formataNumeros would read the dots
        /// of "NNN.NNN.NNN-NN" as decimal separators and return empty for having more than one.
        /// </summary>
        public string formataCPFCNPJ(object value, ref string error)
        {
            string inputValue = value.ToString().Replace(".", "").Replace("-", "").Replace("/", "");

            string somenteNumeros = this.formataNumeros(inputValue);

            string retorno = String.Empty;

            // 11 digits are masked as a CPF and 14 as a CNPJ. Any other count is rejected; the
            // check digits are not verified here.
            if (somenteNumeros.Length == 11) //CPF
            {
                retorno += somenteNumeros.Substring(0, 3);
                retorno += ".";
                retorno += somenteNumeros.Substring(3, 3);
                retorno += ".";
                retorno += somenteNumeros.Substring(6, 3);
                retorno += "-";
                retorno += somenteNumeros.Substring(9, 2);
            }
            else if (somenteNumeros.Length == 14)  //CNPJ
            {
                retorno += somenteNumeros.Substring(0, 2);
                retorno += ".";
                retorno += somenteNumeros.Substring(2, 3);
                retorno += ".";
                retorno += somenteNumeros.Substring(5, 3);
                retorno += "/";
                retorno += somenteNumeros.Substring(8, 4);
                retorno += "-";
                retorno += somenteNumeros.Substring(12, 2);
            }
            else
            {
                error = "CPF/CNPJ Inválido. Os CPF devem ser informados no padrão (NNN.NNN.NNN-NN). " + Environment.NewLine + "Os CNPJ devem ser informados no padrão (NN.NNN.NNN/NNNN-NN).";
                retorno = String.Empty;
            }
            return retorno;
        }

        /// <summary>
        /// validacoes must be ordered like the grid's columns, because it is indexed by
        /// columnIndex. A null or empty cell returns true and is left untouched.
        /// </summary>
        public bool formataValores(List<Validacao> validacoes, DataGridView view, int rowIndex, int columnIndex, bool displayMessage)
        {
            // Commits any edit in progress so that Value holds the text just typed rather than the
            // previous value.
            view.EndEdit();

            if (view.Rows[rowIndex].Cells[columnIndex].Value != null)
            {
                string textoSemFormato = view.Rows[rowIndex].Cells[columnIndex].Value.ToString();

                if (!String.IsNullOrEmpty(textoSemFormato))
                {
                    string error = String.Empty;
                    string textoFormatado = String.Empty;

                    // The DataType is compared by exact type identity. Integer, TelephoneType and
                    // the other marker types select their formatter only when DataType is set to
                    // that exact type.
                    if (validacoes[columnIndex].DataType == typeof(System.DateTime))
                    {
                        textoFormatado = this.formataData(textoSemFormato, ref error);
                    }
                    else if (validacoes[columnIndex].DataType == typeof(double))
                    {
                        textoFormatado = formataNumeros(textoSemFormato, ref error);
                    }
                    else if (validacoes[columnIndex].DataType == typeof(Integer))
                    {
                        textoFormatado = formataInteiros(textoSemFormato, ref error);
                    }
                    else if (validacoes[columnIndex].DataType == typeof(TelephoneType))
                    {
                        textoFormatado = this.formataTelefone(textoSemFormato, ref error);
                    }
                    else if (validacoes[columnIndex].DataType == typeof(CepType))
                    {
                        textoFormatado = this.formataCep(textoSemFormato, ref error);
                    }
                    else if (validacoes[columnIndex].DataType == typeof(UFType))
                    {
                        textoFormatado = this.formataUF(textoSemFormato, ref error);
                    }
                    else if (validacoes[columnIndex].DataType == typeof(CPFCNPJType))
                    {
                        textoFormatado = this.formataCPFCNPJ(textoSemFormato, ref error);
                    }
                    else
                    {
                        // Types without a formatter pass through unchanged with no error, so the
                        // cell is accepted as typed.
                        textoFormatado = textoSemFormato;
                    }

                    if (String.IsNullOrEmpty(error))
                    {
                        view.Rows[rowIndex].Cells[columnIndex].Value = textoFormatado;
                        view.Rows[rowIndex].Cells[columnIndex].Style.BackColor = Color.White;
                        view.Rows[rowIndex].Cells[columnIndex].ToolTipText = null;
                        return true;
                    }
                    // The message only appears when asked for. The grid's form must then be a
                    // Validacoes, or the cast fails.
                    if (displayMessage) ((Validacoes)view.FindForm()).showMessage(error, "Erro ao preencher campo");


                    view.Rows[rowIndex].Cells[columnIndex].ToolTipText = error;
                    view.Rows[rowIndex].Cells[columnIndex].Value = view.Rows[rowIndex].Cells[columnIndex].Value;

                    // On failure the cell keeps its unformatted text and background colour, and
                    // only the tooltip carries the error.
                    return false;
                }
            }
            // Reached for null or empty cells, which formataValores treats as valid.
            return true;
        }
    }
}
