/*
 * Checks the rule helpers one at a time with fixed inputs. Validacoes answers true or false for
 * document numbers, dates, phones, CEP and e-mail. Formatacoes rewrites raw text into display
 * masks and reports failures through a ref error string. The last test builds a grid whose columns
 * carry a DataType and checks that formataValores picks the matching formatter per column. It
 * writes the result back into the cell on success, and on failure keeps the value and sets the
 * error as the cell tooltip.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using NUnit.Framework;

namespace ImportacaoDeNotas.Tests
{
    [TestFixture]
    public class ValidacoesTests
    {
        private Validacoes validacoes;

        [SetUp]
        public void Cria()
        {
            validacoes = new Validacoes();
        }

        [TearDown]
        public void Descarta()
        {
            validacoes.Dispose();
        }

        [Test]
        public void ValidaCPF_confere_os_dois_digitos_e_recusa_sequencias()
        {
            // A known valid number, then each check digit altered on its own. 111.111.111-11 has
            // arithmetically consistent check digits, so only the repeated-digit rule refuses it.
            // The last case is one digit short.
            Assert.IsTrue(validacoes.ValidaCPF("529.982.247-25"));
            Assert.IsFalse(validacoes.ValidaCPF("529.982.247-15"));
            Assert.IsFalse(validacoes.ValidaCPF("529.982.247-26"));
            Assert.IsFalse(validacoes.ValidaCPF("111.111.111-11"));
            Assert.IsFalse(validacoes.ValidaCPF("529.982.247-2"));
        }

        [Test]
        public void ValidaCNPJ_confere_os_dois_digitos()
        {
            // A known valid number, then each check digit altered, then one digit too few and one
            // too many.
            Assert.IsTrue(validacoes.ValidaCNPJ("11.222.333/0001-81"));
            Assert.IsFalse(validacoes.ValidaCNPJ("11.222.333/0001-71"));
            Assert.IsFalse(validacoes.ValidaCNPJ("11.222.333/0001-82"));
            Assert.IsFalse(validacoes.ValidaCNPJ("11.222.333/0001-8"));
            Assert.IsFalse(validacoes.ValidaCNPJ("11.222.333/0001-819"));
        }

        [Test]
        public void ValidaCPFCNPJ_aceita_um_ou_outro()
        {
            // Bare digits work: the length decides between CPF and CNPJ, and null gives false
            // rather than throwing.
            Assert.IsTrue(validacoes.ValidaCPFCNPJ("52998224725"));
            Assert.IsTrue(validacoes.ValidaCPFCNPJ("11222333000181"));
            Assert.IsFalse(validacoes.ValidaCPFCNPJ("11222333000182"));
            Assert.IsFalse(validacoes.ValidaCPFCNPJ(null));
        }

        [Test]
        public void ValidaCMC7_confere_os_tres_digitos()
        {
            // The groups may be separated by spaces. Each later case changes one digit at a
            // different place, and the last one is one digit short.
            Assert.IsTrue(validacoes.ValidaCMC7("23700017 0180000011 600300000015"));
            Assert.IsFalse(validacoes.ValidaCMC7("237000170180000011500300000015"));
            Assert.IsFalse(validacoes.ValidaCMC7("237000160180000011600300000015"));
            Assert.IsFalse(validacoes.ValidaCMC7("237000170180000011600300000016"));
            Assert.IsFalse(validacoes.ValidaCMC7("23700017018000001160030000001"));
        }

        [Test]
        public void ValidaData_le_a_data_no_padrao_brasileiro()
        {
            // 2024 is a leap year, so 29/02 passes; 2023 is not.
            Assert.IsTrue(validacoes.ValidaData("13/01/2024"));
            Assert.IsTrue(validacoes.ValidaData("29/02/2024"));
            Assert.IsFalse(validacoes.ValidaData("29/02/2023"));
            Assert.IsFalse(validacoes.ValidaData("data"));
        }

        [Test]
        public void ValidaFone_pede_dez_ou_onze_digitos()
        {
            // Ten digits for a landline and eleven for a mobile pass; eight digits lack the area
            // code, and the last case has twelve.
            Assert.IsTrue(validacoes.ValidaFone("(11) 3333-4444"));
            Assert.IsTrue(validacoes.ValidaFone("(11) 98765-4321"));
            Assert.IsFalse(validacoes.ValidaFone("3333-4444"));
            Assert.IsFalse(validacoes.ValidaFone("(11) 98765-43210"));
        }

        [Test]
        public void ValidaCep_pede_hifen_e_nove_caracteres()
        {
            // The hyphen is required: the same digits without it fail, as does a short first
            // group.
            Assert.IsTrue(validacoes.ValidaCep("01310-100"));
            Assert.IsFalse(validacoes.ValidaCep("01310100"));
            Assert.IsFalse(validacoes.ValidaCep("1310-100"));
        }

        [Test]
        public void ValidaEmail_pede_arroba_e_dominio_em_ate_55_caracteres()
        {
            Assert.IsTrue(validacoes.ValidaEmail("cliente@exemplo.com.br"));
            Assert.IsFalse(validacoes.ValidaEmail("cliente.exemplo.com.br"));
            // 44 letters plus @exemplo.com (12 characters) make 56, one over the limit.
            Assert.IsFalse(validacoes.ValidaEmail(new string('a', 44) + "@exemplo.com"));
        }
    }

    [TestFixture]
    public class FormatacoesTests
    {
        private Formatacoes formatacoes;
        /// <summary>
        /// A shared error out-parameter, reset before each test; the successful calls below leave
        /// it empty.
        /// </summary>
        private string erro;

        [SetUp]
        public void Cria()
        {
            formatacoes = new Formatacoes();
            erro = string.Empty;
        }

        [TearDown]
        public void Descarta()
        {
            formatacoes.Dispose();
        }

        [Test]
        public void formataNumeros_deixa_digitos_e_duas_casas_com_virgula()
        {
            // The instance overload keeps the digits and one separator and turns a dot into a
            // comma. It truncates to two decimals, so 1500.456 becomes 1500,45 rather than being
            // rounded. A bare ,5 gains a leading zero, and the inner minus in 1-2 is dropped.
            Assert.AreEqual("1500,45", formatacoes.formataNumeros("R$ 1500.456"));
            Assert.AreEqual("0,5", formatacoes.formataNumeros(",5"));
            Assert.AreEqual("12", formatacoes.formataNumeros("1-2"));
            // The static overload keeps a leading minus. With more than one separator it returns
            // empty and sets the error.
            Assert.AreEqual("-10,5", Formatacoes.formataNumeros("-10,5", ref erro));
            Assert.AreEqual("", Formatacoes.formataNumeros("1,2,3", ref erro));
            Assert.AreEqual("Valor inválido.Apenas uma virgula/ponto é permitido", erro);
        }

        [Test]
        public void formataInteiros_deixa_so_os_digitos()
        {
            // Letters and the comma are both removed, and no error is raised.
            Assert.AreEqual("1234", Formatacoes.formataInteiros("12a3,4", ref erro));
            Assert.AreEqual(string.Empty, erro);
        }

        [Test]
        public void formataTelefone_aceita_dez_ou_onze_digitos()
        {
            // Ten digits get a four-digit middle group and eleven a five-digit one; spaces in the
            // input are ignored.
            Assert.AreEqual("(11) 3333-4444", formatacoes.formataTelefone("1133334444", ref erro));
            Assert.AreEqual("(11) 98765-4321", formatacoes.formataTelefone("11 98765 4321", ref erro));
            Assert.AreEqual(string.Empty, erro);
            // Eight digits lack the area code.
            Assert.AreEqual("", formatacoes.formataTelefone("33334444", ref erro));
            StringAssert.StartsWith("Telefone Inválido.", erro);
        }

        [Test]
        public void formataCep_pede_oito_digitos()
        {
            Assert.AreEqual("01310-100", formatacoes.formataCep("01310100", ref erro));
            Assert.AreEqual(string.Empty, erro);
            Assert.AreEqual("", formatacoes.formataCep("0131010", ref erro));
            Assert.AreEqual("Cep Inválido. Os ceps devem ser informados no padrão NNNNN-NNN", erro);
        }

        [Test]
        public void formataData_completa_e_confere_dia_mes_e_ano()
        {
            // Partial dates are completed from the clock, so the expected values are built the
            // same way.
            string mes = DateTime.Now.ToString("MM/yyyy");
            Assert.AreEqual("15/01/2024", formatacoes.formataData("15012024", ref erro));
            // A single digit becomes the zero-padded day with the current month and year; four
            // digits are day and month with the current year.
            Assert.AreEqual("05/" + mes, formatacoes.formataData("5", ref erro));
            Assert.AreEqual("15/03/" + DateTime.Now.Year, formatacoes.formataData("1503", ref erro));
            Assert.AreEqual(string.Empty, erro);

            // Each case fails on one thing only: 30 February, month 13, year 0000, and a
            // three-digit input that fits no pattern.
            var casos = new Dictionary<string, string> {
                { "30/02/2024", "Dia Invalido" }, { "15/13/2024", "Mês Invalido" }, { "15/01/0000", "Ano Invalido" },
                { "123", "Data Inválida. As datas devem ser informadas no padrão DD/MM/AAAA" } };
            foreach (var caso in casos)
            {
                // Reset for each case, so the assertion sees only this input's message.
                erro = string.Empty;
                Assert.AreEqual("", formatacoes.formataData(caso.Key, ref erro));
                Assert.AreEqual(caso.Value, erro, caso.Key);
            }
        }

        [Test]
        public void formataUF_pede_duas_letras()
        {
            // Lowercase letters are upcased, and a digit makes the value fail.
            Assert.AreEqual("SP", formatacoes.formataUF("sp", ref erro));
            Assert.AreEqual(string.Empty, erro);
            Assert.AreEqual("", formatacoes.formataUF("S1", ref erro));
            Assert.AreEqual("UF Inválido. Os UFs devem ser informadas no padrão (2 LETRAS)", erro);
        }

        [Test]
        public void formataCPFCNPJ_aplica_a_mascara_pelo_tamanho()
        {
            // The mask follows the digit count: 11 gives a CPF, and an already masked CNPJ comes
            // back unchanged. Three digits fit neither.
            Assert.AreEqual("529.982.247-25", formatacoes.formataCPFCNPJ("52998224725", ref erro));
            Assert.AreEqual("11.222.333/0001-81", formatacoes.formataCPFCNPJ("11.222.333/0001-81", ref erro));
            Assert.AreEqual(string.Empty, erro);
            Assert.AreEqual("", formatacoes.formataCPFCNPJ("123", ref erro));
            StringAssert.StartsWith("CPF/CNPJ Inválido.", erro);
        }

        [Test]
        public void formataValores_escolhe_o_formatador_pelo_DataType_da_coluna()
        {
            // One column per DataType, in this order; string has no formatter here and its value
            // passes through untouched.
            var tipos = new[] { typeof(DateTime), typeof(double), typeof(Integer), typeof(TelephoneType), typeof(CepType),
                typeof(UFType), typeof(CPFCNPJType), typeof(string) };
            var grade = new DataGridView();
            var validacoes = new List<Validacao>();
            foreach (var tipo in tipos)
            {
                var coluna = new DataGridViewTextBoxColumn { Name = "col" + grade.Columns.Count };
                grade.Columns.Add(coluna);
                // Each Validacao wraps its column and carries the type that formataValores
                // switches on.
                validacoes.Add(new Validacao(coluna) { DataType = tipo });
            }
            // Row 0 holds raw input for every column; row 1 has only an invalid date in column 0.
            grade.Rows.Add("15012024", "1.5", "1,5", "1133334444", "01310100", "sp", "52998224725", "sp 1.5");
            grade.Rows.Add("15/13/2024");

            for (int i = 0; i < tipos.Length; i++)
                Assert.IsTrue(formatacoes.formataValores(validacoes, grade, 0, i, false));
            // Month 13 makes the date formatter fail.
            Assert.IsFalse(formatacoes.formataValores(validacoes, grade, 1, 0, false));

            // Formatted values are written back into the cells: the Integer column turns 1,5 into
            // 15, the double column turns 1.5 into 1,5, and the string column is left as typed.
            Assert.AreEqual(new object[] { "15/01/2024", "1,5", "15", "(11) 3333-4444", "01310-100", "SP", "529.982.247-25", "sp 1.5" },
                new List<DataGridViewCell>(grade.Rows[0].Cells.Cast<DataGridViewCell>()).ConvertAll(c => c.Value).ToArray());
            // On failure the original value stays and the error becomes the cell's tooltip.
            Assert.AreEqual("15/13/2024", grade.Rows[1].Cells[0].Value);
            Assert.AreEqual("Mês Invalido", grade.Rows[1].Cells[0].ToolTipText);
            grade.Dispose();
        }
    }
}
