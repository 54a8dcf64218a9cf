/*
 * Base form that gathers message helpers and value checks for grid columns. The showMessage
 * overloads show a modal MessageBox owned by this form. The showCustomMessage overloads show a
 * non-modal CustomMessageBox owned by this form and return it to the caller. The Valida* methods
 * take the value and return bool. The object-taking ones match
 * ValidacaoCustomizada.MetodoValidacao, and most wrap their parsing in catch-all blocks so
 * malformed input yields false. Formatacoes.formataValores casts a grid's form to this type to
 * report formatting errors.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace ImportacaoDeNotas
{
    public class Validacoes : Form
    {
        /// <summary>
        /// Uses a default title for errors raised while reading a file.
        /// </summary>
        public void showMessage(string message)
        {
            this.showMessage(message, "Erro durante a leitura do arquivo");
        }

        public void showMessage(string message, string title)
        {
            MessageBox.Show(this, message, title);
        }

        /// <summary>
        /// Show(this) returns at once, so the box stays open while the caller continues.
        /// </summary>
        public CustomMessageBox showCustomMessage(string message)
        {
            CustomMessageBox customMessage = new CustomMessageBox(message);
            customMessage.Show(this);
            return customMessage;
        }

        public CustomMessageBox showCustomMessage(string message, string title)
        {
            CustomMessageBox customMessage = new CustomMessageBox(message, title);
            customMessage.Show(this);
            return customMessage;
        }

        public CustomMessageBox showCustomMessage(string message, string title, ButtonOptions buttonOptions)
        {
            CustomMessageBox customMessage = new CustomMessageBox(message, title, buttonOptions);
            customMessage.Show(this);
            return customMessage;
        }

        public CustomMessageBox showCustomMessage(string message, string title, ButtonOptions buttonOptions, int width, int height)
        {
            CustomMessageBox customMessage = new CustomMessageBox(message, title, buttonOptions, width, height);
            customMessage.Show(this);
            return customMessage;
        }

        /// <summary>
        /// Passes when the text is a valid CPF or a valid CNPJ. The catch also covers a null value
        /// and the parse exceptions ValidaCPF can raise.
        /// </summary>
        public bool ValidaCPFCNPJ(object value)
        {
            try
            {
                string CPFCNPJ = value.ToString();
                return (ValidaCPF(CPFCNPJ) || ValidaCNPJ(CPFCNPJ));

            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Only dots and dashes are stripped, so a CPF written with other characters fails the
        /// length check.
        /// </summary>
        public bool ValidaCPF(string CPF)
        {

            CPF = CPF.Replace(".", "").Replace("-", "");

            if (CPF.Length != 11)
            {
                return false;
            }

            bool blnSequencia = true;

            // The loop stops at the first digit that differs from the first one. A string of one
            // repeated digit passes the arithmetic but is rejected below.
            for (int i = 1; i < 11 & blnSequencia; i++)
            {
                if (CPF[i] != CPF[0])
                {
                    blnSequencia = false;
                }
            }

            //Verifica as sequências 12345678909 e 11111111111
            if (blnSequencia || CPF == "12345678909")
            {
                return false;
            }

            //Pesos são de 10 a 2, e de 11 a 2, respectivamente.
            int[] digitosCPF = new int[11];

            // A non-digit makes int.Parse throw here. Only callers that wrap the call, such as
            // ValidaCPFCNPJ, turn that into false.
            for (int i = 0; i < 11; i++)
            {
                digitosCPF[i] = int.Parse(CPF[i].ToString());
            }

            int soma = 0;

            for (int i = 0; i < 9; i++)
            {
                soma += (10 - i) * digitosCPF[i];
            }

            // Remainder 0 or 1 requires check digit 0; otherwise it must be 11 minus the
            // remainder. For the digits 111444777, the sum is 162 and 162 % 11 = 8, so the tenth
            // digit must be 3.
            int resto = soma % 11;

            if (resto == 1 || resto == 0)
            {
                if (digitosCPF[9] != 0)
                {
                    return false;
                }
            }
            else if (digitosCPF[9] != 11 - resto)
            {
                return false;
            }

            // The second check digit repeats the same rule over ten digits, including the first
            // check digit, with weights from 11 down to 2.
            soma = 0;
            for (int i = 0; i < 10; i++)
            {
                soma += (11 - i) * digitosCPF[i];

            }
            resto = soma % 11;

            if (resto == 1 || resto == 0)
            {
                if (digitosCPF[10] != 0)
                {
                    return false;
                }
            }
            else if (digitosCPF[10] != 11 - resto)
            {
                return false;
            }
            return true;
        }

        public bool ValidaCNPJ(string value)
        {
            // A value that is not 14 characters after stripping fails; a non-digit throws in
            // int.Parse and is caught as invalid.
            value = value.Replace(".", "").Replace("/", "").Replace("-", "");

            if (value.Length != 14)
            {
                return false;
            }

            // Soma, Resultado and CNPJOk each hold two slots, one for each check digit, at
            // positions 12 and 13.
            int[] DigitoCNPJ = new int[14];
            int[] Soma = { 0, 0 };
            int[] Resultado = { 0, 0 };
            bool[] CNPJOk = { false, false };
            string pesos = "6543298765432";

            try
            {
                // The first sum covers twelve digits and reads the weight string from its second
                // character on. The second sum covers thirteen digits, including the first check
                // digit, and reads the weights from the first character.
                for (int i = 0; i < 14; i++)
                {
                    DigitoCNPJ[i] = int.Parse(value.Substring(i, 1));
                    if (i <= 11)
                        Soma[0] += (DigitoCNPJ[i] * int.Parse(pesos.Substring(i + 1, 1)));
                    if (i <= 12)
                        Soma[1] += (DigitoCNPJ[i] * int.Parse(pesos.Substring(i, 1)));
                }

                for (int i = 0; i < 2; i++)
                {
                    Resultado[i] = (Soma[i] % 11);

                    // Each check digit must be 0 when the remainder is 0 or 1, and 11 minus the
                    // remainder otherwise. Both must hold.
                    if ((Resultado[i] == 0) || (Resultado[i] == 1))
                        CNPJOk[i] = (DigitoCNPJ[12 + i] == 0);
                    else
                        CNPJOk[i] = (DigitoCNPJ[12 + i] == (11 - Resultado[i]));

                }
                return (CNPJOk[0] && CNPJOk[1]);
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Spaces and dashes are removed so that grouped input reduces to the bare 30 characters.
        /// </summary>
        public bool ValidaCMC7(object value)
        {
            try
            {
                string valorSemEspaco = value.ToString().Replace(" ", "").Replace("-", "");
                return (ValidaDigitosCMC7(valorSemEspaco));
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// The check digits sit at positions 7, 18 and 29. The seven characters before position 7
        /// are checked against the digit at 18. The ten between them are checked against the digit
        /// at 7. The ten before 29 are checked against the digit at 29.
        /// </summary>
        private bool ValidaDigitosCMC7(string value)
        {
            try
            {
                if (value.Length != 30)
                    return false;

                int[] array = new int[27];

                int digito1 = Convert.ToInt32(value.Remove(19).Remove(0, 18));
                int digito2 = Convert.ToInt32(value.Remove(8).Remove(0, 7));
                int digito3 = Convert.ToInt32(value.Remove(0, 29));

                // After each removal the later indices shift left by one, so 17 and 27 here are
                // original positions 18 and 29. This leaves 27 characters.
                string valorSemDigitos = value.Remove(7, 1).Remove(17, 1).Remove(27, 1);

                // Even positions across the whole 27-character string are doubled and reduced to
                // their digit sum, so 7 gives 14 and then 5. Odd positions are kept as they are.
                for (int i = 0; i < 27; i++)
                {
                    if (i % 2 == 0)
                    {
                        int multiplicaSeEhPar = 2 * int.Parse(valorSemDigitos[i].ToString());
                        string auxiliar = multiplicaSeEhPar.ToString();
                        if (auxiliar.Length > 1)
                            multiplicaSeEhPar = Convert.ToInt32(auxiliar[0].ToString()) + Convert.ToInt32(auxiliar[1].ToString());

                        array[i] = multiplicaSeEhPar;
                    }
                    else
                        array[i] = int.Parse(valorSemDigitos[i].ToString());
                }

                int Soma1 = 0;
                int Soma2 = 0;
                int Soma3 = 0;

                int Multiplicador1 = 0;
                int Multiplicador2 = 0;
                int Multiplicador3 = 0;

                // Splits the weighted values into the three blocks of 7, 10 and 10 that follow the
                // removals above.
                for (int i = 0; i < 27; i++)
                {
                    if (i < 7)
                        Soma1 = Soma1 + array[i];
                    else if (i >= 7 && i < 17)
                        Soma2 = Soma2 + array[i];
                    else
                        Soma3 = Soma3 + array[i];
                }

                // The expected digit is 10 minus the last digit of the block sum. A sum of 23
                // expects 7.
                Multiplicador1 = 10 - Convert.ToInt32(Soma1.ToString()[Soma1.ToString().Length - 1].ToString());
                Multiplicador2 = 10 - Convert.ToInt32(Soma2.ToString()[Soma2.ToString().Length - 1].ToString());
                Multiplicador3 = 10 - Convert.ToInt32(Soma3.ToString()[Soma3.ToString().Length - 1].ToString());

                // A sum ending in 0 gives 10, which is mapped to check digit 0.
                Multiplicador1 = Multiplicador1 > 9 ? 0 : Multiplicador1;
                Multiplicador2 = Multiplicador2 > 9 ? 0 : Multiplicador2;
                Multiplicador3 = Multiplicador3 > 9 ? 0 : Multiplicador3;

                return ((digito1 == Multiplicador1) && (digito2 == Multiplicador2) && (digito3 == Multiplicador3));
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Parses day-first using pt-BR rules and discards the result, so any parseable date
        /// passes.
        /// </summary>
        public bool ValidaData(object value)
        {
            try
            {
                CultureInfo ptBr = new CultureInfo("pt-BR", true);
                Convert.ToDateTime(value, ptBr);
                return true;

            }
            catch
            {
                return false;
            }
        }

        public bool ValidaFone(object value)
        {

            try
            {
                Formatacoes formataCampos = new Formatacoes();
                // The text goes through formataNumeros, so a comma from a typed separator makes
                // Convert.ToInt64 throw, which counts as invalid. Leading zeros vanish in the
                // long, so they do not count toward the length.
                long fone = Convert.ToInt64(formataCampos.formataNumeros(value));

                if ((fone.ToString().Length >= 10) && (fone.ToString().Length <= 11))
                    return true;

                return false;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Passes when the text is nine characters long and contains a dash, such as 01310-100, the
        /// shape formataCep produces.
        /// </summary>
        public bool ValidaCep(object value)
        {
            if ((value.ToString().Contains("-")) && (value.ToString().Length == 9))
                return true;

            return false;
        }

        public bool ValidaEmail(object value)
        {
            Regex regexEmailValido = new Regex(@"\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*");

            // Match is unanchored, so the pattern need only appear somewhere in the text. The
            // 55-character limit applies to the whole text.
            if (regexEmailValido.Match(value.ToString()).Success && value.ToString().Length <= 55)
                return true;

            return false;
        }
    }
}
