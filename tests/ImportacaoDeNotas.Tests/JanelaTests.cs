/*
 * Drives the main window end to end through the Janela helper, with one test per task reachable
 * from the menu or a shortcut key. Each test opens a fresh window and queues, with Responder, the
 * answers its dialogs will need. It then triggers the action with Menu or Tecla and checks the
 * grid cells, their colours and tooltips, the footer text and the recorded messages. Queued
 * answers are used in the order the action asks, so their count and order must match the prompts
 * the action raises. The clipboard and temporary files are real side effects and are checked
 * directly.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using NUnit.Framework;

namespace ImportacaoDeNotas.Tests
{
    /// <summary>
    /// Um teste por tarefa da janela, pelos itens do menu ou pelas teclas de verificaTecla.
    /// </summary>
    [TestFixture]
    public class JanelaTests
    {
        /// <summary>
        /// Recreated for every test, so grid rows, queued answers and messages never carry over
        /// from one test to the next.
        /// </summary>
        private Janela janela;

        [SetUp]
        public void Abre()
        {
            janela = new Janela();
        }

        [TearDown]
        public void Fecha()
        {
            // Runs even when an assertion fails midway, so each test's window is released before
            // the next one opens.
            janela.Dispose();
        }

        /// <summary>
        /// Two valid rows worth 150,00 and 150,50. The first has a CPF and a name containing a
        /// semicolon. The second has a CNPJ and empty phone and e-mail, so export and validation
        /// see both document kinds and blank optional fields.
        /// </summary>
        private void PreencherDuasLinhas()
        {
            janela.Preencher(0, "529.982.247-25", "150,00", "15/01/2024", "15/02/2024", "123456/001", "José; da Conceição",
                "Rua das Acácias, 100", "Centro", "São Paulo", "SP", "01310-100", "(11) 3333-4444", "cliente@exemplo.com.br", "NFE1");
            janela.Preencher(1, "11.222.333/0001-81", "150,50", "15/01/2024", "15/03/2024", "123456/002", "Loja Exemplo",
                "Av. Brasil, 5", "Jardim", "Rio de Janeiro", "RJ", "20040-002", "", "", "NFE2");
        }

        [Test]
        public void Inicio_mostra_a_grade_com_uma_linha_vazia_e_o_rodape()
        {
            Assert.AreEqual(new[] { "CPF/CNPJ", "Valor Face", "Data Emissão", "Data Vencimento", "Seu Núm.", "Nome Sacado",
                "Endereço Cobrança", "Bairro", "Cidade", "UF", "CEP", "Telefone Sacado", "E-mail", "NFe" },
                janela.Grade.Columns.Cast<DataGridViewColumn>().Select(c => c.HeaderText).ToArray());
            Assert.AreEqual(1, janela.Grade.Rows.Count);
            // Every cell of the starting row is null or empty.
            Assert.IsTrue(janela.Linha(0).All(string.IsNullOrEmpty));
            // The footer shows the total, then the current row and the row count; with nothing
            // typed the total is zero.
            Assert.AreEqual("R$ 0,00 | Linha 1 de 1", janela.Rodape);
        }

        [Test]
        public void Importar_XML_cria_uma_linha_por_duplicata_e_lista_os_arquivos_recusados()
        {
            // The separator typed here appears in the expected Seu Núm. values below, as in
            // 123456/001.
            Janela.Campo<TextBox>(janela.Form, "txbDigitoSeparador").Text = "/";
            // A single multi-select answer that names three files at once.
            janela.Responder(Janela.Arquivo(Janela.Dados, "\"nfe_duplicatas.xml\" \"nfe_sem_cobr.xml\" \"nao_nfe.xml\""));

            janela.Menu("importarXMLNFeToolStripMenuItem");

            // Only the file that has duplicates yields rows, one per duplicate; the refused files
            // add none.
            Assert.AreEqual(2, janela.Grade.Rows.Count);
            Assert.AreEqual(new[] { "529.982.247-25", "150,00", "15/01/2024", "15/02/2024", "123456/001", "José da Conceição",
                "Rua das Acácias, 100", "Centro", "São Paulo", "SP", "01310-100", "(11) 3333-4444", "cliente@exemplo.com.br",
                "NFE35240111222333000181550010001234561000000010" }, janela.Linha(0));
            var linha1 = janela.Linha(1);
            // The second duplicate differs from the first in value, due date and the /002 suffix.
            Assert.AreEqual(new[] { "150,50", "15/03/2024", "123456/002" }, new[] { linha1[1], linha1[3], linha1[4] });
            // Freshly imported valid data must leave no cell highlighted as an error.
            Assert.IsTrue(janela.Grade.Rows.Cast<DataGridViewRow>().SelectMany(r => r.Cells.Cast<DataGridViewCell>()).All(c => c.Style.BackColor != Color.Yellow));
            // 150,00 + 150,50 = 300,50, with the first row still current.
            Assert.AreEqual("R$ 300,50 | Linha 1 de 2", janela.Rodape);

            // The refused files are reported in exactly one CustomMessageBox, whose text box is
            // read through Campo.
            var caixa = Application.OpenForms.OfType<CustomMessageBox>().Single();
            var texto = Janela.Campo<TextBox>(caixa, "txbMensagem").Text;
            StringAssert.Contains("nfe_sem_cobr.xml - Erro: Tag \"cobr\" não encontrada.", texto);
            StringAssert.Contains("nao_nfe.xml - Erro: XML identificado como NFe inválida.", texto);
            // The accepted file must not appear in the refusal report.
            Assert.IsFalse(texto.Contains("nfe_duplicatas.xml"));
            // Copiar puts the whole report text on the clipboard unchanged.
            Janela.Campo<Button>(caixa, "btnCopiar").PerformClick();
            Assert.AreEqual(texto, Clipboard.GetText());
            Janela.Campo<Button>(caixa, "btnOk").PerformClick();
            Assert.IsTrue(caixa.IsDisposed);
        }

        [Test]
        public void Validar_aceita_linhas_corretas_e_marca_regras_quebradas()
        {
            PreencherDuasLinhas();
            // One OK answer for each of the four validation runs below, since each run shows a
            // message.
            janela.Responder(Janela.Botao("OK"), Janela.Botao("OK"), Janela.Botao("OK"), Janela.Botao("OK"));
            var linha0 = janela.Grade.Rows[0].Cells;
            var linha1 = janela.Grade.Rows[1].Cells;

            // F6 and the Validar menu item run the same check.
            janela.Tecla(Keys.F6);
            Assert.AreEqual("Importante: Validação efetuada com sucesso!", janela.Mensagens.Last());

            // Repeating the first row's Seu Núm. breaks the uniqueness rule, and the highlight
            // lands on the later row.
            linha1["colSeuNumero"].Value = "123456/001";
            janela.Menu("validarDadosToolStripMenuItem");
            Assert.AreEqual("Erro: Alguns valores informados estão incorretos. Por favor verifique!", janela.Mensagens.Last());
            Assert.AreEqual(Color.Yellow, linha1["colSeuNumero"].Style.BackColor);
            Assert.AreEqual("A coluna Seu Núm. não pode ter seu valor repetido.", linha1["colSeuNumero"].ToolTipText);

            linha1["colSeuNumero"].Value = "123456/002";
            // An emission date of 16/02/2024, after the due date 15/02/2024, marks both date cells
            // of that row. Restoring the Seu Núm. turns its earlier yellow back to white, so each
            // run repaints the grid from scratch.
            linha0["colDataEmissao"].Value = "16/02/2024";
            janela.Tecla(Keys.F6);
            Assert.AreEqual("Erro: Alguns valores informados estão incorretos. Por favor verifique!", janela.Mensagens.Last());
            Assert.AreEqual(Color.Yellow, linha0["colDataEmissao"].Style.BackColor);
            Assert.AreEqual(Color.Yellow, linha0["colDataVencimento"].Style.BackColor);
            Assert.AreEqual(Color.White, linha1["colSeuNumero"].Style.BackColor);

            linha0["colDataEmissao"].Value = "15/01/2024";
            // Changing the last CNPJ check digit fails the checksum. This is reported with a
            // different message and a generic tooltip, unlike the rule errors above.
            linha1["colCPFCNPJ"].Value = "11.222.333/0001-82";
            janela.Tecla(Keys.F6);
            Assert.AreEqual("Erro durante a geração do arquivo: Alguns valores informados estão inválidos. Por favor verifique!", janela.Mensagens.Last());
            Assert.AreEqual(Color.Yellow, linha1["colCPFCNPJ"].Style.BackColor);
            Assert.AreEqual("Esta célula possui valores inválidos", linha1["colCPFCNPJ"].ToolTipText);
        }

        [Test]
        public void Gerar_arquivo_grava_o_CSV_na_ordem_do_layout()
        {
            PreencherDuasLinhas();
            // A unique temp path, so runs never collide or read a stale file.
            var arquivo = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".csv");
            // First the save dialog's file name, then OK for the success message.
            janela.Responder(Janela.Arquivo(arquivo), Janela.Botao("OK"));

            janela.Menu("gerarArquivoToolStripMenuItem");

            // Only one message appears, so a successful export asks nothing else.
            Assert.AreEqual(": Arquivo Gerado com Sucesso!", janela.Mensagens.Single());
            // The header uses the grid captions. CPF/CNPJ and CEP lose their punctuation, the
            // phone loses its parentheses and accents are stripped. The semicolon in the name is
            // dropped so it cannot split a field, and an empty phone and e-mail stay as empty
            // fields.
            Assert.AreEqual(new[] {
                "CPF/CNPJ;Valor Face;Data Emissão;Data Vencimento;Seu Núm.;Nome Sacado;Endereço Cobrança;Bairro;Cidade;UF;CEP;Telefone Sacado;E-mail;NFe",
                "52998224725;150,00;15/01/2024;15/02/2024;123456/001;Jose da Conceicao;Rua das Acacias, 100;Centro;Sao Paulo;SP;01310100;11 3333-4444;cliente@exemplo.com.br;NFE1",
                "11222333000181;150,50;15/01/2024;15/03/2024;123456/002;Loja Exemplo;Av. Brasil, 5;Jardim;Rio de Janeiro;RJ;20040002;;;NFE2" },
                File.ReadAllLines(arquivo));
            File.Delete(arquivo);

            janela.Grade.Rows[1].Cells["colCPFCNPJ"].Value = "11.222.333/0001-82";
            // Only one answer is queued, so the export has to stop at the error message without
            // asking for a file name.
            janela.Responder(Janela.Botao("OK"));
            janela.Tecla(Keys.F7);
            Assert.AreEqual("Erro durante a geração do arquivo: Alguns valores informados estão inválidos. Por favor verifique!", janela.Mensagens.Last());
            Assert.IsFalse(File.Exists(arquivo));
        }

        [Test]
        public void Limpar_tabela_so_apaga_com_Sim()
        {
            PreencherDuasLinhas();
            // No answers the first confirmation, Yes the second.
            janela.Responder(Janela.Botao("No"), Janela.Botao("Yes"));

            // F5 and the menu item both ask for confirmation; No keeps both rows.
            janela.Tecla(Keys.F5);
            Assert.AreEqual(2, janela.Grade.Rows.Count);

            janela.Menu("limparTabelaToolStripMenuItem");
            // Yes leaves a single empty row and a zero footer, the same as a fresh window.
            Assert.AreEqual(1, janela.Grade.Rows.Count);
            Assert.IsTrue(janela.Linha(0).All(string.IsNullOrEmpty));
            Assert.AreEqual("R$ 0,00 | Linha 1 de 1", janela.Rodape);
        }

        [Test]
        public void Remover_linhas_selecionadas_atualiza_total_e_rodape()
        {
            // Three rows worth 10, 20 and 30, with only the value column filled.
            janela.Preencher(0, "", "10");
            janela.Preencher(1, "", "20");
            janela.Preencher(2, "", "30");
            janela.Grade.Rows[0].Selected = true;
            janela.Grade.Rows[2].Selected = true;

            // Removing rows 0 and 2 leaves only the row worth 20, and the total and row count are
            // recomputed to R$ 20,00 and Linha 1 de 1.
            janela.Menu("removerLinhasSelecionadasDelToolStripMenuItem");
            Assert.AreEqual(new[] { "", "20" }, janela.Linha(0).Take(2).ToArray());
            Assert.AreEqual("R$ 20,00 | Linha 1 de 1", janela.Rodape);

            janela.Grade.Rows[0].Selected = true;
            // Removing the only remaining row still leaves one empty row, never an empty grid.
            janela.Menu("removerLinhasSelecionadasDelToolStripMenuItem");
            Assert.AreEqual(1, janela.Grade.Rows.Count);
            Assert.AreEqual("R$ 0,00 | Linha 1 de 1", janela.Rodape);
        }

        [Test]
        public void Sair_pergunta_e_Nao_mantem_a_janela()
        {
            // One answer for each exit attempt below: the Sair menu item, then closing the form
            // directly, then Sair again.
            janela.Responder(Janela.Botao("No"), Janela.Botao("No"), Janela.Botao("Yes"));

            janela.Menu("sairToolStripMenuItem");
            Assert.IsFalse(janela.Form.IsDisposed);
            // Closing the form by other means asks the same question, and No cancels the close.
            janela.Form.Close();
            Assert.IsFalse(janela.Form.IsDisposed);
            janela.Menu("sairToolStripMenuItem");
            Assert.IsTrue(janela.Form.IsDisposed);
            Assert.AreEqual(3, janela.Mensagens.Count);
        }

        [Test]
        public void CtrlV_cola_nas_celulas_selecionadas_formatando_e_somando()
        {
            // Creates rows up to index 1, leaving their cells empty.
            janela.Preencher(1);
            janela.Grade.ClearSelection();
            // Selects a two-by-three block: the first three columns of both rows.
            foreach (var coluna in new[] { "colCPFCNPJ", "colValorFace", "colDataEmissao" })
            {
                janela.Grade.Rows[0].Cells[coluna].Selected = true;
                janela.Grade.Rows[1].Cells[coluna].Selected = true;
            }
            // Tabs separate columns and line breaks separate rows. The first line has raw digits;
            // the second has a too-short CPF and a date already formatted.
            Clipboard.SetText("52998224725\t1234,5\t15012024" + Environment.NewLine + "123\t10\t15/01/2024");

            janela.Tecla(Keys.Control | Keys.V);

            // Pasted values pass through each column's formatter. The 11 digits get the CPF mask
            // and 15012024 becomes 15/01/2024, while the value keeps its comma form.
            Assert.AreEqual(new[] { "529.982.247-25", "1234,5", "15/01/2024" }, janela.Linha(0).Take(3).ToArray());
            // 123 cannot be formatted as a CPF/CNPJ, so its cell is highlighted.
            Assert.AreEqual(Color.Yellow, janela.Grade.Rows[1].Cells["colCPFCNPJ"].Style.BackColor);
            // 1234,5 + 10 = 1244,50, shown with a thousands dot.
            Assert.AreEqual("R$ 1.244,50 | Linha 1 de 2", janela.Rodape);
        }

        [Test]
        public void CtrlC_copia_as_linhas_selecionadas_sem_o_cabecalho_da_linha()
        {
            janela.Preencher(1, "529.982.247-25", "10");
            janela.Grade.Rows[0].Selected = true;
            janela.Grade.Rows[1].Selected = true;

            janela.Tecla(Keys.Control | Keys.C);

            // Splitting without dropping empty entries yields exactly two lines, so the copied
            // text ends without a trailing line break.
            var linhas = Clipboard.GetText().Split(new[] { Environment.NewLine }, StringSplitOptions.None);
            Assert.AreEqual(2, linhas.Length);
            // The second row's text starts with its cell values, with no row-header field before
            // them.
            StringAssert.StartsWith("529.982.247-25\t10\t", linhas[1]);
        }

        [Test]
        public void Tab_no_CPF_CNPJ_vai_para_a_primeira_celula_vazia()
        {
            janela.Preencher(0, "529.982.247-25", "10", "15/01/2024");
            // A Tab key message on the window's handle. ProcessCmdKey is protected, so it is
            // invoked through reflection.
            var mensagem = Message.Create(janela.Form.Handle, 0x100, (IntPtr)9, IntPtr.Zero);
            var tratou = typeof(ImportacaoDeNotas).GetMethod("ProcessCmdKey", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .Invoke(janela.Form, new object[] { mensagem, Keys.Tab });

            // true means the window consumed the Tab itself.
            Assert.IsTrue((bool)tratou);
            // The first three columns are filled, so focus jumps to the first empty one, the due
            // date.
            Assert.AreEqual("colDataVencimento", janela.Grade.Columns[janela.Grade.CurrentCell.ColumnIndex].Name);
        }

        [Test]
        public void Rodape_acompanha_a_linha_atual()
        {
            janela.Preencher(2);
            // Moving the current cell updates the footer without any edit.
            janela.Grade.CurrentCell = janela.Grade.Rows[1].Cells[0];
            Assert.AreEqual("R$ 0,00 | Linha 2 de 3", janela.Rodape);
        }

        [Test]
        public void Ajuda_do_separador_mostra_a_dica_ao_passar_o_mouse()
        {
            var ajuda = Janela.Campo<PictureBox>(janela.Form, "HelpDigitoSeparador");
            // OnMouseHover is protected, so reflection raises the hover as the mouse would.
            typeof(Control).GetMethod("OnMouseHover", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .Invoke(ajuda, new object[] { EventArgs.Empty });

            // The hover must have set the tooltip's title.
            Assert.AreEqual("Caractere separador", Janela.Campo<ToolTip>(janela.Form, "TooltipInfoDigitoSeparador").ToolTipTitle);
        }
    }
}
