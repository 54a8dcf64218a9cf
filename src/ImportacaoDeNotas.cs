/*
 * Loads receivable titles (one grid row per installment) from NF-e XML files or by hand, checks
 * each cell and the rules that span rows, keeps a running total of face values, and writes the
 * rows to a semicolon-separated file. leArquivo turns each chosen file into a table of
 * installments, then writes the cells in GetProperLayout order, formatting and checking each
 * through formataValidaCelula. validacaoDados runs the column checks from ValidacoesTitulo and
 * then ValidarRegras, and it leaves the result in the static IsValid, which geraArquivo reads
 * right after calling it. Menu items and keys reach the same methods through verificaTecla.
 * atualizaTotal refreshes the total label and the "Linha x de y" footer after every change that
 * can alter them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Linq;

namespace ImportacaoDeNotas
{
    public partial class ImportacaoDeNotas : Validacoes
    {
        /// <summary>
        /// Single-argument delegate taken by the first InvokeMethod overload, which editEnd is
        /// passed to in validacaoDados.
        /// </summary>
        public delegate void GenericDelegate<T>(T value);
        /// <summary>
        /// Three-argument counterpart used by the second InvokeMethod overload.
        /// </summary>
        public delegate void GenericTDelegate<T, T2, T3>(T value, T2 value2, T3 value3);

        /// <summary>
        /// Result of the last validacaoDados run: true only when the column checks left no message
        /// and ValidarRegras passed. geraArquivo returns without writing when it is false.
        /// </summary>
        public static bool IsValid = false;
        /// <summary>
        /// Set only while geraArquivo runs, from the menu or F7, so that a successful validation
        /// started by file generation shows no "Validação efetuada" box before the save dialog.
        /// </summary>
        public static bool SaveMode = false;
        public static bool dialogIsActive = false;
        /// <summary>
        /// Time of the last Ctrl key release, cleared again when V is released.
        /// </summary>
        private static DateTime? intervaloCtrlV;
        /// <summary>
        /// 0 after ValidarRegras starts; 1 once any row fails the emission-before-due-date rule.
        /// dgvTitulo_CellEndEdit and limpaCamposValidacaoNegocio read it to reset the date
        /// highlights.
        /// </summary>
        public static int NegValidationMode;

        public string dirXml = Application.StartupPath + "/ImportacaoDeNotas.xml";
        /// <summary>
        /// Path of the file leArquivo is reading, kept for its error messages and reports.
        /// </summary>
        public string _directory;

        /// <summary>
        /// Set through titleChek at the start of every validacaoDados run.
        /// </summary>
        bool isTitulo = false;
        /// <summary>
        /// Holds ValidarRegras' result so the Invoke-called regrasValid can hand it back to
        /// validacaoDados.
        /// </summary>
        bool regrasValidas = false;

        public ImportacaoDeNotas()
        {
            InitializeComponent();
        }

        private void ImportacaoDeNotas_KeyUp(object sender, KeyEventArgs e)
        {
            // KeyPreview is on, so every key released anywhere on the form arrives here and goes
            // to verificaTecla with the title grid.
            DataGridView view = dgvTitulo;
            verificaTecla(view, e);
        }

        private void ImportacaoDeNotas_Load(object sender, EventArgs e)
        {
            // AllowUserToAddRows is off, so the grid starts with this one explicit row, and
            // editing opens on its first cell.
            dgvTitulo.Rows.Add();
            dgvTitulo.CurrentCell = dgvTitulo.Rows[0].Cells[0];
            dgvTitulo.BeginEdit(false);
            // Panel and grid sizes are derived from the form's size at load time.
            panel1.Width = this.Width - 22;
            dgvTitulo.Width = this.Width - 22;
            dgvTitulo.Height = this.Height - 100;
        }

        private void ImportacaoDeNotas_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Every close request asks first. No sets Cancel and the form stays open.
            if (MessageBox.Show(" Todas as alterações não salvas serão perdidas!\n                     Deseja realmente sair?", "Sair", MessageBoxButtons.YesNo)
            == System.Windows.Forms.DialogResult.Yes)
            {
                // A close that did not come from the user closing the window ends the whole
                // application after the Yes.
                if (e.CloseReason != CloseReason.UserClosing)
                {
                    Application.Exit();
                }
                return;
            }
            e.Cancel = true;
        }

        private void gerarArquivoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // SaveMode brackets the call so validacaoDados stays quiet on success; it is reset as
            // soon as geraArquivo returns.
            SaveMode = true;
            geraArquivo();
            SaveMode = false;
        }

        private void validarDadosToolStripMenuItem_Click(object sender, EventArgs e)
        {
            validacaoDados();
        }

        private void limparTabelaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            limpaTabela();
        }

        private void importarXMLNFeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The menu import passes true for needValidade, so the file dialog is shown.
            leArquivo(dgvTitulo, true, true);
        }

        private void dgvTitulo_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            DataGridView view = sender as DataGridView;
            // A yellow current cell after a failed business-rule check has its row's date cells
            // reset to white before the edited cell is checked again.
            if (NegValidationMode != 0 && dgvTitulo.CurrentCell.Style.BackColor == System.Drawing.Color.Yellow)
            {
                limpaCamposValidacaoNegocio();
            }
            // The final true lets the cell's checks show their messages, unlike imports and
            // pastes, which pass false.
            formataValidaCelula(view, e.RowIndex, e.ColumnIndex, true);

            // Only an edit in the face value column can change the total.
            if (view.Columns[e.ColumnIndex].Name == "colValorFace")
                atualizaTotal(view);

        }

        private void dgvTitulo_RowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e)
        {
            // The grid must always keep one row, because AllowUserToAddRows is off and the code
            // reads rows and the current cell without checking. A grid being disposed has no
            // columns left and gets no row.
            if (dgvTitulo.Rows.Count < 1 && dgvTitulo.Columns.Count > 0)
                dgvTitulo.Rows.Add();
        }

        private void dgvTitulo_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
            // The footer is 1-based: entering the third of five rows shows "Linha 3 de 5".
            int count = dgvTitulo.Rows.Count;
            int current = e.RowIndex + 1;
            updateFooter((sender as DataGridView), current, count);
        }

        private void limpaTabela()
        {
            // Nothing changes unless the user answers Yes.
            if (MessageBox.Show("Tem certeza de que deseja apagar todos os dados?", "Limpar", MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
            {
                DataGridView view = dgvTitulo;
                view.Rows.Clear();
                view.Rows.Add();
                view.Rows.RemoveAt(1);
                // The first cell is made current before atualizaTotal, which reads
                // CurrentCell.RowIndex for the footer. With no face values left, the total label
                // shows zero.
                view.CurrentCell = view[0, 0];
                atualizaTotal(view);
            }
        }

        /// <summary>
        /// These three helpers exist so that validacaoDados can run the steps through Invoke or
        /// InvokeMethod on the form's thread.
        /// </summary>
        private void titleChek() { isTitulo = true; }
        private void regrasValid() { regrasValidas = ValidarRegras(); }
        private void editEnd(DataGridView dgv) { dgv.EndEdit(); }

        /// <summary>
        /// Control.Invoke runs the delegate on the thread that owns the form and waits for it to
        /// finish. When it is called from that thread, it runs right away.
        /// </summary>
        public void InvokeMethod<T>(GenericDelegate<T> method, T value)
        {
            this.Invoke(method, value);
        }

        public void InvokeMethod<T, T2, T3>(GenericTDelegate<T, T2, T3> method, T value, T2 value2, T3 value3)
        {
            this.Invoke(method, value, value2, value3);
        }

        private void validacaoDados()
        {
            // The first step marks the form as working on titles.
            this.Invoke(new MethodInvoker(titleChek));

            DataGridView view = dgvTitulo;
            // The checks are built once per run and reused for every row.
            var vals = ValidacoesTitulo();
            // EndEdit commits a cell still being typed in, so the loop below reads its value
            // rather than the old one.
            this.InvokeMethod<DataGridView>(editEnd, view);

            var message = string.Empty;
            foreach (DataGridViewRow row in view.Rows)
            {
                // Rows whose every cell is null are skipped, so the blank row kept for typing does
                // not fail the required-field checks.
                if (row.IsNewRow)
                    continue;
                bool rowHasData = false;
                foreach (DataGridViewCell cell in row.Cells)
                {
                    if (cell.Value != null)
                    {
                        rowHasData = true;
                        break;
                    }
                }
                if (!rowHasData)
                    continue;

                // Each Validacao appends its text to message; any text at all means the column
                // checks failed.
                foreach (var val in vals)
                    val.Validar(row, this, ref message);
            }

            if (string.IsNullOrEmpty(message))
            {
                // Cross-row rules run only when every column check passed, because ValidarRegras
                // converts the value and date cells directly.
                this.Invoke(new MethodInvoker(regrasValid));

                if (regrasValidas)
                {
                    IsValid = true;
                    // With SaveMode set, success is silent and geraArquivo goes on to the save
                    // dialog.
                    if (!SaveMode)
                        showMessage("Validação efetuada com sucesso!", "Importante");
                }
                else
                {
                    IsValid = false;
                    showMessage(@"Alguns valores informados estão incorretos. Por favor verifique!", "Erro");
                }
            }
            else
            {
                IsValid = false;
                showMessage(@"Alguns valores informados estão inválidos. Por favor verifique!", "Erro durante a geração do arquivo");
            }
        }

        private bool ValidarRegras()
        {
            // NegValidationMode is reset here and raised again by any row that still breaks the
            // date rule.
            NegValidationMode = 0;
            DataGridView view = dgvTitulo;
            // emissao and dataVenci live outside the row loop, so each data row overwrites them
            // before they are compared.
            DateTime emissao = DateTime.MinValue;
            DateTime dataVenci = DateTime.MinValue;
            // Dates are read with pt-BR rules, so a cell is parsed as day/month/year.
            var culInfo = new CultureInfo("pt-BR", true);
            // Indexed by grid row index, so values from different rows never share a slot. Rows
            // skipped as empty keep null.
            object[] seusNumeros = new object[view.Rows.Count];
            // Once any row repeats a "Seu Núm." value, this stays true and makes every later row,
            // and the overall result, fail.
            bool seuNumeroRepetido = false;
            bool validation = true;
            bool rowHasData = false;

            foreach (DataGridViewRow row in view.Rows)
            {
                rowHasData = false;
                foreach (DataGridViewCell cell in row.Cells)
                {
                    if (cell.Value != null)
                    {
                        rowHasData = true;
                        break;
                    }
                }

                if (!rowHasData)
                    continue;

                foreach (DataGridViewColumn colum in view.Columns)
                {

                    switch (colum.Name)
                    {
                        case "colValorFace":
                            // The converted value is discarded; the call counts only if it throws,
                            // which ends ValidarRegras with an exception instead of a false
                            // result.
                            Convert.ToDouble(row.Cells[colum.Index].Value);
                            break;

                        case "colDataEmissao":
                            // Convert.ToDateTime gives DateTime.MinValue for a null cell.
                            emissao = Convert.ToDateTime(row.Cells[colum.Index].Value, culInfo);
                            break;

                        case "colDataVencimento":
                            dataVenci = Convert.ToDateTime(row.Cells[colum.Index].Value, culInfo);
                            break;

                        case "colSeuNumero":
                            // The value is stored before the comparison loop, so the row also
                            // finds its own slot. The row.Index != n test keeps that slot from
                            // counting as a repeat.
                            seusNumeros[row.Index] = row.Cells[colum.Index].Value;
                            // The highlight is cleared before the check, so a value that is no
                            // longer repeated loses its yellow mark.
                            row.Cells["colSeuNumero"].Style.BackColor = System.Drawing.Color.White;
                            row.Cells["colSeuNumero"].ToolTipText = null;
                            int n = 0;
                            // Each "Seu Núm." value is compared with the values stored for every
                            // earlier row and for this row. Rows skipped as empty leave null in
                            // seusNumeros, and ToString on that null throws; the empty catch
                            // swallows it.
                            while (n <= row.Index)
                            {
                                try
                                {
                                    // With rows 0, 1 and 2 holding "A", "B", "A", row 2 matches
                                    // slot 0 and is marked. Row 0 is not marked, because only
                                    // earlier rows are compared.
                                    if (row.Cells[colum.Index].Value.ToString() == seusNumeros[n].ToString() && row.Index != n)
                                    {
                                        row.Cells["colSeuNumero"].Style.BackColor = System.Drawing.Color.Yellow;
                                        row.Cells["colSeuNumero"].ToolTipText = "A coluna Seu Núm. não pode ter seu valor repetido.";
                                        seuNumeroRepetido = true;
                                    }
                                }
                                catch { }
                                n++;
                            }
                            break;
                    }
                }

                string message = null;
                // Both date cells start white on every pass, so a pair fixed since the last run
                // loses its highlight.
                row.Cells["colDataVencimento"].Style.BackColor = System.Drawing.Color.White;
                row.Cells["colDataEmissao"].Style.BackColor = System.Drawing.Color.White;

                if (seuNumeroRepetido)
                    validation = false;

                // If emission is the 10th of a month and due is the 1st of the same month, emissao
                // > dataVenci, and both cells turn yellow with the same tooltip. Equal dates pass.
                if (emissao > dataVenci)
                {
                    message = "A Data de Emissão deve ser menor que a Data de Vencimento";
                    row.Cells["colDataEmissao"].Style.BackColor = System.Drawing.Color.Yellow;
                    row.Cells["colDataVencimento"].Style.BackColor = System.Drawing.Color.Yellow;
                    row.Cells["colDataEmissao"].ToolTipText = message;
                    row.Cells["colDataVencimento"].ToolTipText = message;
                    NegValidationMode = 1;
                    validation = false;
                }
            }
            return validation;
        }

        private void limpaCamposValidacaoNegocio()
        {
            // Only the current row is reset, and only its colors. The tooltips stay until
            // ValidarRegras runs again.
            DataGridViewRow row = dgvTitulo.CurrentRow;
            if (NegValidationMode == 1)
            {
                row.Cells["colDataEmissao"].Style.BackColor = System.Drawing.Color.White;
                row.Cells["colDataVencimento"].Style.BackColor = System.Drawing.Color.White;
            }
        }

        private void geraArquivo()
        {
            // The grid is validated first; with invalid data the error box is shown and no file
            // is generated.
            validacaoDados();
            // IsValid was just set by validacaoDados, so a failed check ends generation here,
            // after its error box.
            if (!IsValid)
                return;

            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.Filter = "CSV Files (*.csv)|*.csv|All files (*.*)|*.*";

            if (saveFileDialog.ShowDialog(this) == DialogResult.OK)
            {
                try
                {
                    var filePath = saveFileDialog.FileName;
                    // The separator is also removed from every value by formataValores, so a cell
                    // holding ";" cannot add a field.
                    var SEPARADOR = ";";
                    string QUEBRA_DE_LINHA = Environment.NewLine;

                    DataGridView view = dgvTitulo;

                    // Each entry is one output line, with the header line first when written. Keys
                    // are column names, and values are written in the order they were added.
                    List<Dictionary<string, string>> records = new List<Dictionary<string, string>>();

                    for (int iRow = 0; iRow < view.Rows.Count; iRow++)
                    {
                        DataGridViewRow row = view.Rows[iRow];

                        bool rowHasData = false;
                        // Rows whose cells are all null are left out of the file.
                        foreach (DataGridViewCell cell in row.Cells)
                        {
                            if (cell.Value != null)
                            {
                                rowHasData = true;
                                break;
                            }
                        }

                        if (!rowHasData)
                            continue;

                        Dictionary<string, string> headers = new Dictionary<string, string>();
                        Dictionary<string, string> record = new Dictionary<string, string>();

                        // GetProperLayout fixes both the column order of the file and the header
                        // order.
                        foreach (var colName in GetProperLayout())
                        {
                            DataGridViewColumn col = view.Columns[colName];
                            // EditedFormattedValue takes the cell's displayed text, which
                            // formataValores then cleans up and normalizes for export.
                            var value = formataValores(col.Name, row.Cells[col.Name].EditedFormattedValue);
                            var strValue = value == null ? string.Empty : value.ToString();
                            // The header line is built only while the grid's first row is
                            // processed, from each column's HeaderText.
                            if (iRow == 0)
                                headers.Add(col.Name, col.HeaderText);
                            record.Add(col.Name, strValue);
                        }
                        if (iRow == 0)
                            records.Add(headers);
                        records.Add(record);
                    }

                    var csv = new StringBuilder();
                    foreach (var record in records)
                    {
                        // Values are joined in their insertion order, which follows
                        // GetProperLayout.
                        csv.AppendLine(string.Join(SEPARADOR, record.Values.ToArray()));
                    }
                    var retorno = "Arquivo Gerado com Sucesso!";
                    // The file is written with Encoding.Default rather than UTF-8 and replaces any
                    // existing file at that path.
                    File.WriteAllText(filePath, csv.ToString(), Encoding.Default);
                    this.showMessage(string.Format(retorno, QUEBRA_DE_LINHA), "");
                }
                catch (Exception msgError)
                {
                    // Any write error is reported in a box, and the grid is left as it was.
                    this.showMessage("Ocorreu um erro ao tentar gerar o arquivo. Descrição: " + msgError.Message, "Erro");
                }
            }
        }

        private string[] orderReadValues(string[] values)
        {
            var orderedValues = new string[values.Length];
            for (var i = 0; i < orderedValues.Length; i++)
            {
            }
            return values;
        }

        private void leArquivo(DataGridView view, bool needValidade, bool nfe)
        {
            DataTable dtInvalidFile = new DataTable();
            // Files that cannot be imported are collected here with a reason and reported together
            // once the loop ends.
            dtInvalidFile.Columns.Add("nmFile");
            dtInvalidFile.Columns.Add("dsError");

            string directory = string.Empty;
            string path = string.Empty;
            string[] fileNames;
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Filter = "XML Files (*.xml)|*.xml";
            // Several files can be picked at once. With needValidade false, no dialog is shown and
            // the dialog's empty selection is used.
            dialog.Multiselect = true;

            if (needValidade ? dialog.ShowDialog() == DialogResult.OK : true)
            {
                // All files come from one folder, so the folder is taken from the first full path
                // by cutting out its file name. "C:\notas\a.xml" without "a.xml" gives
                // "C:\notas\".
                path = dialog.FileName.Replace(dialog.SafeFileNames[0], "");
                fileNames = dialog.SafeFileNames;

                try
                {
                    bool newRow = false;
                    // A last row with any value keeps its data: a new row is added, and filling
                    // starts there. A blank last row is reused.
                    foreach (DataGridViewCell cell in view.Rows[view.Rows.Count - 1].Cells)
                    {
                        if (cell.Value != null)
                        {
                            newRow = true;
                            break;
                        }
                    }

                    if (newRow)
                        view.Rows.Add();
                    // ind is the next grid row to fill. It advances once per installment across
                    // all files.
                    int ind = view.Rows.Count - 1;

                    atualizaTotal(view);

                    for (int f = 0; f < fileNames.Length; f++)
                    {
                        directory = path + fileNames[f];

                        if (!string.IsNullOrEmpty(directory))
                        {
                            _directory = directory;
                        }

                        XNamespace ns = "http://www.portalfiscal.inf.br/nfe";
                        XElement xml = null;
                        try
                        {
                            XmlReaderSettings settings = new XmlReaderSettings();
                            // The reader neither processes DTDs nor resolves external references
                            // while the file is read.
                            settings.DtdProcessing = DtdProcessing.Prohibit;
                            settings.XmlResolver = null;
                            using (XmlReader reader = XmlReader.Create(!string.IsNullOrEmpty(directory) ? directory : _directory, settings))
                            {
                                xml = XElement.Load(reader);
                            }
                        }
                        catch
                        {
                            // A file that cannot be read or parsed is listed as an invalid NF-e
                            // and skipped, and the remaining files still import.
                            dtInvalidFile.Rows.Add("Arquivo: " + _directory, "Erro: XML identificado como NFe inválida.");
                            continue;
                        }

                        // Only documents whose root has an NFe child element in this namespace are
                        // accepted. A file whose root element is NFe itself is listed as invalid.
                        if (xml.Element(ns + "NFe") == null)
                        {
                            dtInvalidFile.Rows.Add("Arquivo: " + _directory, "Erro: XML identificado como NFe inválida.");
                            continue;
                        }

                        XElement infNFe = xml.Element(ns + "NFe").Element(ns + "infNFe");
                        // The Id attribute of infNFe, upper-cased, becomes the colNFe value of
                        // every row from this file.
                        string chaveDeAcesso = infNFe.Attribute("Id").Value.ToUpper();
                        string dEmi = infNFe.Element(ns + "ide").Element(ns + "dEmi") != null ? infNFe.Element(ns + "ide").Element(ns + "dEmi").Value : String.Empty;
                        string dhEmi = infNFe.Element(ns + "ide").Element(ns + "dhEmi") != null ? infNFe.Element(ns + "ide").Element(ns + "dhEmi").Value : String.Empty;

                        // dEmi is used when present; otherwise dhEmi fills in.
                        if (string.IsNullOrEmpty(dEmi))
                            dEmi = dhEmi;

                        // The first ten characters are read as yyyy-MM-dd and rearranged as
                        // dd/MM/yyyy. Characters 8–9 give the day, 5–6 the month and 0–3 the year,
                        // so any time part after them is dropped.
                        string timeEmi = !String.IsNullOrEmpty(dEmi) ? dEmi.Substring(8, 2) + "/" + dEmi.Substring(5, 2) + "/" + dEmi.Substring(0, 4) : dEmi;

                        // CNPJ wins when both are present. With neither, .Value on a null throws,
                        // and the general catch below ends the whole import, including files not
                        // yet read.
                        string cpfcnpj = infNFe.Element(ns + "dest").Element(ns + "CNPJ") != null ? infNFe.Element(ns + "dest").Element(ns + "CNPJ").Value :
                                        infNFe.Element(ns + "dest").Element(ns + "CPF").Value;

                        string nomeSacad = infNFe.Element(ns + "dest").Element(ns + "xNome") != null ? infNFe.Element(ns + "dest").Element(ns + "xNome").Value : string.Empty;

                        // Street and number are joined as "street, number". A missing number
                        // leaves "street, ", and a missing street leaves only the number.
                        string enderecoS = (infNFe.Element(ns + "dest").Element(ns + "enderDest").Element(ns + "xLgr") != null ? infNFe.Element(ns + "dest").Element(ns + "enderDest").Element(ns + "xLgr").Value + ", " : String.Empty) + (infNFe.Element(ns + "dest").Element(ns + "enderDest").Element(ns + "nro") != null ? infNFe.Element(ns + "dest").Element(ns + "enderDest").Element(ns + "nro").Value : String.Empty);
                        enderecoS = !String.IsNullOrEmpty(enderecoS) ? enderecoS : String.Empty;

                        string bairroSac = infNFe.Element(ns + "dest").Element(ns + "enderDest").Element(ns + "xBairro") != null ? infNFe.Element(ns + "dest").Element(ns + "enderDest").Element(ns + "xBairro").Value : String.Empty;
                        string cidadeSac = infNFe.Element(ns + "dest").Element(ns + "enderDest").Element(ns + "xMun") != null ? infNFe.Element(ns + "dest").Element(ns + "enderDest").Element(ns + "xMun").Value : String.Empty;
                        string UFSac = infNFe.Element(ns + "dest").Element(ns + "enderDest").Element(ns + "UF") != null ? infNFe.Element(ns + "dest").Element(ns + "enderDest").Element(ns + "UF").Value : String.Empty;
                        string CEPSac = infNFe.Element(ns + "dest").Element(ns + "enderDest").Element(ns + "CEP") != null ? infNFe.Element(ns + "dest").Element(ns + "enderDest").Element(ns + "CEP").Value : String.Empty;
                        string foneSac = infNFe.Element(ns + "dest").Element(ns + "enderDest").Element(ns + "fone") != null ? infNFe.Element(ns + "dest").Element(ns + "enderDest").Element(ns + "fone").Value : String.Empty;
                        string emailSac = infNFe.Element(ns + "dest").Element(ns + "email") != null ? infNFe.Element(ns + "dest").Element(ns + "email").Value : String.Empty;
                        // The invoice number stands in for a missing fat number and prefixes every
                        // dup number.
                        string numNF = infNFe.Element(ns + "ide").Element(ns + "nNF").Value;

                        List<String> colNames = GetProperLayout();

                        // One row per installment: its number, value, discount and due date in
                        // dd/MM/yyyy.
                        DataTable dt = new DataTable();
                        dt.Columns.Add("numberDup").Caption = "numberDup";
                        dt.Columns.Add("valorFace").Caption = "valorFace";
                        dt.Columns.Add("descontoOriginal").Caption = "descontoOriginal";
                        dt.Columns.Add("dataVencimento").Caption = "dataVencimento";

                        String dVencFat = string.Empty;
                        bool hasFat = false;
                        // An obsCont entry whose xCampo is dVencFat supplies a fallback due date
                        // for installments that have no dVenc of their own.
                        if (infNFe.Element(ns + "infAdic") != null)
                        {
                            foreach (XElement infAdicItem in infNFe.Element(ns + "infAdic").Elements())
                            {
                                if (infAdicItem.Name.LocalName == "obsCont" && infAdicItem.Attribute("xCampo").Value == "dVencFat")
                                {
                                    string dataVenc = infAdicItem.Element(ns + "xTexto") != null ? infAdicItem.Element(ns + "xTexto").Value : String.Empty;

                                    if (!String.IsNullOrEmpty(dataVenc) && dataVenc.Length == 10)
                                    {
                                        // só funciona para formato padrão da nfe (amm-mm-dd)
                                        dVencFat = dataVenc.Substring(8, 2) + "/" + dataVenc.Substring(5, 2) + "/" + dataVenc.Substring(0, 4);
                                    }
                                    // A fallback that is not a 10-character date, or that Convert
                                    // cannot parse under the current culture, is cleared, so it
                                    // never fills a due date.
                                    try
                                    {
                                        Convert.ToDateTime(dVencFat);
                                    }
                                    catch
                                    {
                                        dVencFat = string.Empty;
                                    }
                                }
                            }
                        }

                        if (infNFe.Element(ns + "cobr") != null)
                        {
                            foreach (XElement cobrType in infNFe.Element(ns + "cobr").Elements())
                            {
                                // A fat element becomes one installment for the whole bill,
                                // carrying its original value vOrig.
                                if (cobrType.Name.LocalName == "fat")
                                {
                                    hasFat = true;

                                    string nFat = cobrType.Element(ns + "nFat") != null ? cobrType.Element(ns + "nFat").Value : String.Empty;
                                    string vOrig = cobrType.Element(ns + "vOrig") != null ? cobrType.Element(ns + "vOrig").Value : String.Empty;
                                    string vDesc = cobrType.Element(ns + "vDesc") != null ? cobrType.Element(ns + "vDesc").Value : String.Empty;
                                    string dVen = cobrType.Element(ns + "dVenc") != null ? cobrType.Element(ns + "dVenc").Value : String.Empty;

                                    // Same yyyy-MM-dd to dd/MM/yyyy rearrangement as the emission
                                    // date, with the dVencFat fallback when dVenc is missing.
                                    string dataVenc = !String.IsNullOrEmpty(dVen) ? dVen.Substring(8, 2) + "/" + dVen.Substring(5, 2) + "/" + dVen.Substring(0, 4) : dVen;

                                    if (String.IsNullOrEmpty(dataVenc) && !String.IsNullOrEmpty(dVencFat))
                                        dataVenc = dVencFat;
                                    if (String.IsNullOrEmpty(nFat))
                                        nFat = numNF;

                                    dt.Rows.Add(nFat, vOrig, vDesc, dataVenc);
                                }
                                else if (cobrType.Name.LocalName == "dup")
                                {
                                    string nDup = cobrType.Element(ns + "nDup") != null ? cobrType.Element(ns + "nDup").Value : String.Empty;
                                    // The separator text sits between invoice and dup numbers.
                                    // With number 123456, separator "/" and dup 001 the result is
                                    // "123456/001". An empty box gives "123456001".
                                    string separatorChar = string.IsNullOrEmpty(txbDigitoSeparador.Text) ? null : txbDigitoSeparador.Text;
                                    nDup = numNF + separatorChar + nDup;

                                    if (String.IsNullOrEmpty(nDup))
                                        nDup = numNF;

                                    string vDup = cobrType.Element(ns + "vDup") != null ? cobrType.Element(ns + "vDup").Value : String.Empty;
                                    string vDesc = cobrType.Element(ns + "vDesc") != null ? cobrType.Element(ns + "vDesc").Value : String.Empty;
                                    string dVen = cobrType.Element(ns + "dVenc") != null ? cobrType.Element(ns + "dVenc").Value : String.Empty;

                                    string dataVenc = !String.IsNullOrEmpty(dVen) ? dVen.Substring(8, 2) + "/" + dVen.Substring(5, 2) + "/" + dVen.Substring(0, 4) : dVen;

                                    if (String.IsNullOrEmpty(dataVenc) && !String.IsNullOrEmpty(dVencFat))
                                        dataVenc = dVencFat;

                                    dt.Rows.Add(nDup, vDup, vDesc, dataVenc);
                                }
                            }
                        }
                        else
                        {
                            // An invoice without cobr has no installments to import; it is
                            // reported and skipped.
                            dtInvalidFile.Rows.Add("Arquivo: " + _directory, "Erro: Tag \"cobr\" não encontrada.");
                            continue;
                        }

                        // When fat was seen and there are other installments, the first row is
                        // dropped, which is the fat row when fat precedes the dups. A fat followed
                        // by three dups gives three rows, while a lone fat stays as the only
                        // installment.
                        if (dt.Rows.Count > 1 & hasFat)
                            dt.Rows.RemoveAt(0);

                        int cont = 0;
                        foreach (DataRow dr in dt.Rows)
                        {
                            foreach (var item in colNames)
                            {
                                // Rows are added as needed, so each installment gets its own grid
                                // row.
                                if (view.Rows.Count <= ind)
                                    view.Rows.Add();

                                var cell = view.Rows[ind].Cells[item];
                                DataGridViewTextBoxColumn colInfor = view.Columns[cell.ColumnIndex] as DataGridViewTextBoxColumn;
                                string value = string.Empty;

                                switch (item)
                                {
                                    case ("colCPFCNPJ"):
                                        value = cpfcnpj;
                                        break;

                                    case ("colValorFace"):
                                        // The value is copied as the XML gives it. The file's
                                        // decimal format is not converted here.
                                        value = dr["valorFace"] != null && dr["valorFace"] != "" ? dr["valorFace"].ToString() : String.Empty;
                                        break;

                                    case ("colDataEmissao"):
                                        value = timeEmi;
                                        break;

                                    case ("colDataVencimento"):
                                        // An installment with no due date uses the emission date.
                                        value = dr["dataVencimento"] != null && dr["dataVencimento"] != "" ? dr["dataVencimento"].ToString() : timeEmi;
                                        break;

                                    case ("colNomeSacado"):
                                        value = nomeSacad;
                                        break;

                                    case ("colEnderecoCobranca"):
                                        value = enderecoS;
                                        break;

                                    case ("colBairro"):
                                        value = bairroSac;
                                        break;

                                    case ("colCidade"):
                                        value = cidadeSac;
                                        break;

                                    case ("colUF"):
                                        value = UFSac;
                                        break;

                                    case ("colCEP"):
                                        value = CEPSac;
                                        break;

                                    case ("colTelefoneSacado"):
                                        value = foneSac;
                                        break;

                                    case ("colEmail"):
                                        value = emailSac;
                                        break;

                                    case ("colSeuNumero"):
                                        value = dr["numberDup"] != null && dr["numberDup"] != "" ? dr["numberDup"].ToString() : String.Empty;
                                        break;

                                    case ("colNFe"):
                                        value = chaveDeAcesso;
                                        break;
                                }

                                // Values longer than the column's MaxInputLength are cut to fit.
                                // An 8-character UF value keeps its first 2.
                                int MAX_LENGTH = colInfor.MaxInputLength;

                                if (value.Length > MAX_LENGTH)
                                {
                                    cell.Value = value.Substring(0, MAX_LENGTH);
                                }
                                else
                                {
                                    cell.Value = value;
                                }

                                // displayMessage is false, so bad imported cells are only
                                // highlighted, not announced one by one.
                                formataValidaCelula(view, ind, cell.ColumnIndex, false);
                                cont++;
                            }
                            ind++;
                        }
                    }
                    // The total and footer are refreshed once, after every file.
                    atualizaTotal(view);
                }
                catch (IOException)
                {
                    // These catches end the import with a message. Rows already filled stay, and
                    // the invalid-file report below is not shown.
                    this.showMessage("O arquivo que você esta tentando ler está possivelmente aberto, ou inacessível, verifique.");
                    return;
                }
                catch (XmlException)
                {
                    this.showMessage("XML identificado como NFe inválida. Arquivo: " + _directory);
                    return;
                }
                catch (Exception ex)
                {
                    this.showMessage("Ocorreu um erro inesperado. Descrição:" + ex.Message);
                    return;
                }
            }

            string messageInvalidFiles = String.Empty;

            // One line per rejected file, with its path and reason.
            foreach (DataRow dr in dtInvalidFile.Rows)
            {
                messageInvalidFiles += dr["nmFile"].ToString() + " - " + dr["dsError"].ToString() + "\n";
            }

            if (!String.IsNullOrEmpty(messageInvalidFiles))
            {
                // The report opens in a larger box with Ok and Copy buttons, so a long list of
                // paths can be copied.
                CustomMessageBox customMessage = this.showCustomMessage(messageInvalidFiles,
                                                                        "Arquivos não importados",
                                                                        ButtonOptions.Ok | ButtonOptions.Copy,
                                                                        800, 400);
                customMessage.OkClick += customMessage_OkClick;
            }
        }

        protected void customMessage_OkClick(object sender, EventArgs e)
        {
            // Ok only closes the report box.
            CustomMessageBox customMessage = (CustomMessageBox)sender;
            customMessage.Close();
        }

        private string getValueOrEmpty(object value)
        {
            // Null and "" both give "". Any other value gives its ToString().
            if (value == null || value == "")
                return "";
            return value.ToString();
        }

        private void atualizaTotal(DataGridView view)
        {
            // The total starts at zero and adds every row's face value.
            decimal total = new decimal();

            for (int i = 0; i < view.Rows.Count; i++)
            {
                try
                {
                    // Values are read with the current culture. A value Convert cannot read adds
                    // nothing, because the empty catch skips it.
                    total += view.Rows[i].Cells["colValorFace"].Value != null && view.Rows[i].Cells["colValorFace"].Value != ""
                             ? Convert.ToDecimal(view.Rows[i].Cells["colValorFace"].Value)
                             : new decimal();
                }
                catch { }
            }

            // "C" formats with the current culture's currency, so 100,50 and 20 give "R$ 120,50"
            // under pt-BR.
            this.totFaceValue.Text = total.ToString("C");

            int count = view.Rows.Count;
            // The footer needs a current cell. Callers that empty the grid set one again before
            // this runs.
            int current = view.CurrentCell.RowIndex + 1;
            updateFooter(view, current, count);
        }

        private void verificaTecla(DataGridView view, KeyEventArgs args)
        {
            /************** Operações de teclas ***************/
            //keyValue ==  9 -- TAB
            //keyValue == 39 -- SETA DIREITA
            //keyValue == 17 -- CTRL
            //keyValue == 86 -- V
            /**************************************************/

            if (args.KeyValue == (int)Keys.Tab || args.KeyValue == (int)Keys.Right)
            {
                if (view.SelectedCells.Count > 0)
                {
                    // Tab and Right open the current cell for editing once at least one cell is
                    // selected.
                    view.BeginEdit(false);
                    // colNFe is the last column. The grid is scrolled right so it becomes
                    // visible.
                    if (view == dgvTitulo && view.CurrentCell.ColumnIndex == colNFe.Index)
                    {
                        view.HorizontalScrollingOffset = 1700;
                    }

                    // Leaving the last cell of a row that has data adds a new row before editing
                    // continues.
                    ajustaDataGridViewFocus(view);
                    view.InvalidateCell(view.CurrentCell);
                }
            }

            else if (args.KeyValue == (int)Keys.F5)
            {
                // Function keys repeat the menu: F5 clears, F6 validates, F7 generates the file,
                // F8 and F10 import.
                limpaTabela();
            }
            else if (args.KeyValue == (int)Keys.F6)
            {
                validacaoDados();
            }
            else if (args.KeyValue == (int)Keys.F7)
            {
                // Same SaveMode bracket as the menu item, so success stays silent until the save
                // dialog.
                SaveMode = true;
                geraArquivo();
                SaveMode = false;
            }
            else if (args.KeyValue == (int)Keys.F8)
            {
                leArquivo(dgvTitulo, true, false);
            }
            else if (args.KeyValue == (int)Keys.F10)
            {
                leArquivo(dgvTitulo, true, true);
            }
            else if (args.KeyValue == (int)Keys.Delete)
            {
                // Released Delete may have emptied a face value cell, so the total is computed
                // again.
                atualizaTotal(view);
            }
            else if (args.Control == true && args.KeyCode == Keys.V)
            {
                // KeyCode is compared because Mono's KeyValue also carries the Ctrl bit.
                ctrlV(view);
            }
            else if (args.Control == true && args.KeyCode == Keys.C)
            {
                // Only whole-row selections go through this copy; with just cells selected, this
                // branch does nothing.
                if (view.SelectedRows.Count > 0)
                {
                    // Mono's grid does not copy on Ctrl+C by itself, so the selection is put on
                    // the clipboard here first.
                    Clipboard.SetDataObject(view.GetClipboardContent());
                    string[] lines = Clipboard.GetText().Split(new string[] { Environment.NewLine }, StringSplitOptions.None);
                    for (int i = 0; i < lines.Length; i++)
                    {
                        lines[i] = lines[i].Remove(0, 1);
                    }
                    Clipboard.SetText(string.Join(Environment.NewLine, lines));
                }
            }
            else if (args.KeyValue == (int)Keys.ControlKey)
            {
                // The time a Ctrl key was released is stored, and the V branch below clears it.
                intervaloCtrlV = DateTime.Now;
            }
            else if (args.KeyValue == (int)Keys.V && !string.IsNullOrEmpty(intervaloCtrlV.ToString()))
            {
                var intervalo = DateTime.Now - intervaloCtrlV;
                var millisecs = intervalo.Value.Milliseconds;
                intervaloCtrlV = null;
            }
        }

        private void ctrlV(DataGridView view)
        {
            // Clipboard text is split on both line breaks and tabs into one flat list of values.
            var textoClipboard = Clipboard.GetText();
            string[] cells = textoClipboard.Split(new string[] { Environment.NewLine, "\t" }, StringSplitOptions.None);

            // Selected cells are ordered by row and then by column, the order in which the
            // clipboard values are read.
            var selecteds = view
                            .SelectedCells.OfType<DataGridViewCell>()
                            .OrderBy(selectedCell => selectedCell.RowIndex)
                            .ThenBy(selectedCell => selectedCell.ColumnIndex);

            // "A\tB\r\nC\tD" pasted over a 2×2 selection fills A and B in the first row and C and
            // D in the second. Selected cells beyond the number of values keep their contents.
            for (int i = 0; i < selecteds.Count(); i++)
            {
                DataGridViewCell cel = selecteds.ElementAt(i);
                if (i < cells.Length)
                {
                    cel.Value = cells[i];
                    formataValidaCelula(view, cel.RowIndex, cel.ColumnIndex, false); //evitar validação repetitiva
                    // The total is recomputed after each pasted face value, so it is current when
                    // the paste ends.
                    if (view == dgvTitulo && view.Columns[cel.ColumnIndex].Name == "colValorFace")
                        atualizaTotal(view);
                }
            }
        }

        private void formataValidaCelula(DataGridView view, int rowIndex, int columnIndex, bool displayMessage)
        {
            // A new list of checks is built on each call. validacoes[columnIndex] below relies on
            // it having the grid's column order.
            var validacoes = ValidacoesTitulo();
            var Formatar = new Formatacoes();

            // EndEdit commits the edit so Value holds the typed text.
            view.EndEdit();

            string mensagem = string.Empty;
            // Formatando dados caso o usuário tenha digitado um valor válido
            if (view.Rows[rowIndex].Cells[columnIndex].Value != null && view.Rows[rowIndex].Cells[columnIndex].Value != "")
            {
                // Formatacoes.formataValores decides whether the value could be formatted. Only
                // then is the column's own check run and its color cleared.
                if (Formatar.formataValores(validacoes, view, rowIndex, columnIndex, displayMessage))
                {
                    view.Rows[rowIndex].Cells[columnIndex].Style.BackColor = Color.White;
                    view.Rows[rowIndex].Cells[columnIndex].ToolTipText = null;
                    var validacao = validacoes[columnIndex];
                    validacao.Validar(view.Rows[rowIndex], this, ref mensagem);
                }
                else
                {
                    // A value that cannot be formatted is marked yellow, and its check does not
                    // run.
                    view.Rows[rowIndex].Cells[columnIndex].Style.BackColor = Color.Yellow;
                }
                return;
            }
            // An empty cell is shown as clean here. Required cells are caught later by
            // validacaoDados.
            view.Rows[rowIndex].Cells[columnIndex].ToolTipText = null;
            view.Rows[rowIndex].Cells[columnIndex].Style.BackColor = System.Drawing.Color.White;
        }

        private void removeLineSelected()
        {
            DataGridView view = dgvTitulo;
            DataGridViewSelectedRowCollection selectedRows = view.SelectedRows;
            // Each selected row is removed by its current index. When the grid empties,
            // dgvTitulo_RowsRemoved adds a fresh row.
            foreach (DataGridViewRow dgvRow in selectedRows)
            {
                if (selectedRows.Count > 0)
                    view.Rows.RemoveAt(dgvRow.Index);
            }
            // Removing every row leaves the row added by RowsRemoved without a current cell.
            if (view.CurrentCell == null)
                view.CurrentCell = view[0, 0];
            // The total and footer are refreshed from the remaining rows.
            atualizaTotal(view);
        }

        private void ajustaDataGridViewFocus(DataGridView view)
        {
            bool rowHasData = false;
            // A cell counts as filled when it is neither null nor "".
            foreach (DataGridViewCell cell in view.Rows[view.CurrentRow.Index].Cells)
            {
                if (cell.Value != null && cell.Value != "")
                {
                    rowHasData = true;
                    break;
                }
            }

            // Only Tab or Right from the last column of the last row, in a row with data, grows
            // the grid. A blank last row is reused.
            if (rowHasData && view.CurrentCell.RowIndex == view.Rows.Count - 1 && view.CurrentCell.ColumnIndex == (view.Columns.Count - 1))
            {
                view.Rows.Add();
            }
            // true selects all the cell's text, so typing replaces it.
            view.BeginEdit(true);
        }

        private List<Validacao> ValidacoesTitulo()
        {
            // One check per grid column, in the grid's column order. formataValidaCelula picks a
            // check by column index, so the orders must match.
            var vals = new List<Validacao>()
            {
                new ValidacaoCustomizada(colCPFCNPJ, ValidaCPFCNPJ, true),
                new ValidacaoTipo(colValorFace, typeof(double), true),
                new ValidacaoCustomizada(colDataEmissao, ValidaData, true),
                new ValidacaoCustomizada(colDataVencimento, ValidaData, true),
                new ValidacaoTipo(colSeuNumero, typeof(string), true, 17),
                new ValidacaoTipo(colNomeSacado, typeof(string), true, 40),
                new ValidacaoTipo(colEnderecoCobranca, typeof(string), true, 40),
                new ValidacaoTipo(colBairro, typeof(string), true, 50),
                new ValidacaoTipo(colCidade, typeof(string), true, 50),
                new ValidacaoTipo(colUF, typeof(string), true, 2),
                new ValidacaoCustomizada(colCEP, ValidaCep, true),
                new ValidacaoCustomizada(colTelefoneSacado, ValidaFone, false),
                new ValidacaoCustomizada(colEmail, ValidaEmail, false),
                new ValidacaoTipo(colNFe, typeof(string), false, 100)
            };

            // DataType is assigned by position, so these indexes must follow the list above.
            vals[0].DataType = typeof(CPFCNPJType);
            vals[1].DataType = typeof(double);
            vals[2].DataType = typeof(DateTime);
            vals[3].DataType = typeof(DateTime);
            vals[4].DataType = typeof(string);
            vals[5].DataType = typeof(string);
            vals[6].DataType = typeof(string);
            vals[7].DataType = typeof(string);
            vals[8].DataType = typeof(string);
            vals[9].DataType = typeof(UFType);
            vals[10].DataType = typeof(CepType);
            vals[11].DataType = typeof(TelephoneType);
            vals[12].DataType = typeof(EmailType);
            vals[13].DataType = typeof(string);

            return vals;
        }

        private object formataValores(string colName, object value)
        {
            try
            {
                // Accented letters are split by FormD, and the marks are dropped by the loop, so
                // "São" becomes "Sao". Every ";" is removed so no value can add a field.
                string output = value.ToString().Normalize(NormalizationForm.FormD).Replace(";", string.Empty);
                StringBuilder sb = new StringBuilder();
                for (int i = 0; i < output.Length; i++)
                {
                    Char c = output[i];
                    if (CharUnicodeInfo.GetUnicodeCategory(c) != UnicodeCategory.NonSpacingMark)
                        sb.Append(c);
                }
                value = sb.ToString();

                if (colName == "colCPFCNPJ")
                {
                    try
                    {
                        var Formatacoes = new Formatacoes();
                        // Caso o CPF DIGITADO seja "9" e tenha continuação em "99999999999" este trecho evita que esses algarismos sejam inseridos no campo CPFCNPJ da remessa
                        string cpfcnpjFormat = Formatacoes.formataNumeros(value.ToString().Replace(".", ""));
                        // More than 11 characters after formatting is treated as a CNPJ and padded
                        // to 14 digits; anything else is padded to 11, so "191" gives
                        // "00000000191". A value Int64 cannot parse is kept as is.
                        if (cpfcnpjFormat.Length > 11)
                            return String.Format("{0:00000000000000}", Convert.ToInt64(cpfcnpjFormat));
                        else
                            return String.Format("{0:00000000000}", Convert.ToInt64(cpfcnpjFormat));
                    }
                    catch { return value; }

                }
                else if (colName == "colDataEmissao" || colName == "colDataVencimento")
                {
                    // Dates go out as displayed, after accent stripping.
                    return value;
                }
                else if (colName == "colCEP")
                {
                    try
                    {
                        Formatacoes Formatacoes = new Formatacoes();
                        string CEP = Formatacoes.formataNumeros(value);
                        // The CEP is padded to 8 digits, so 1310100 becomes "01310100".
                        return String.Format("{0:00000000}", Convert.ToInt32(CEP));
                    }
                    catch { return value; }

                }
                else if (colName == "colTelefoneSacado")
                {
                    try
                    {
                        // Spaces, dashes and parentheses are removed before parsing. "(11)
                        // 3333-4444" becomes 1133334444 and is written as "11 3333-4444".
                        long tel = Convert.ToInt64(value.ToString().Replace(" ", "").Replace("-", "").Replace("(", "").Replace(")", ""));
                        return String.Format("{0:00 0000-0000}", tel);
                    }
                    catch
                    {
                        return value;
                    }
                }
                // Other columns go out with only accents and semicolons removed.
                return value;
            }
            catch { return value; }
        }

        private void removerLinhasSelecionadasDelToolStripMenuItem_Click(object sender, EventArgs e)
        {
            removeLineSelected();
        }

        private void updateFooter(DataGridView view, int rowIndex, int totalRows)
        {
            // rowIndex is already 1-based here, as both callers add 1.
            this.linhaTitulo.Text = "Linha " + rowIndex.ToString() + " de " + totalRows.ToString();
        }

        private void Sair(Object sender, EventArgs e)
        {
            // Close asks through FormClosing once; under Mono, Application.Exit here made the
            // handler's own Application.Exit ask again on every Yes.
            this.Close();
        }

        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.UnmanagedCode)]
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Allow "enter" to work like tab
            if (msg.WParam.ToInt32() == (int)Keys.Enter)
            {
                SendKeys.Send("{Tab}");
                return true;
            }

            DataGridView grid = dgvTitulo;

            // No current cell means the grid has nothing to jump from, so the key is handled
            // normally.
            if (grid.CurrentCell != null)
            {
                // Tab, but not Shift+Tab, from the CPF/CNPJ column jumps to the first empty cell
                // to its right in the same row. If the value, both dates and the name are filled,
                // editing resumes at the first of those still blank.
                if (msg.WParam.ToInt32() == (int)Keys.Tab && keyData.ToString() != "Tab, Shift" && grid.CurrentCell.ColumnIndex == colCPFCNPJ.Index)
                {
                    for (var i = grid.CurrentCell.ColumnIndex + 1; i < grid.Rows[grid.CurrentCell.RowIndex].Cells.Count; i++)
                    {
                        DataGridViewCell cell = grid.Rows[grid.CurrentCell.RowIndex].Cells[i];
                        if (cell.Value == null || cell.Value == "")
                        {
                            grid.CurrentCell = cell;
                            grid.BeginEdit(true);
                            return true;
                        }
                    }
                }
            }
            // When no empty cell is found, false lets the key do its usual work.
            return false;
        }

        private void notifyIcon1_Click(object sender, EventArgs e)
        {
            // The tray icon brings the form back maximized and visible if it is in any other
            // window state.
            if (this.WindowState != FormWindowState.Maximized)
            {
                this.WindowState = FormWindowState.Maximized;
                this.Show();
            }
        }

        private void ImportacaoDeNotas_AutoSizeChanged(object sender, EventArgs e)
        {
            // When this handler runs with the window not maximized, the form is minimized and
            // hidden, and notifyIcon1_Click is the way back.
            if (this.WindowState != FormWindowState.Maximized)
            {
                this.WindowState = FormWindowState.Minimized;
                this.Hide();
            }
        }

        private List<String> GetProperLayout()
        {
            // One column order serves both the import and the file export.
            return GetTitleLayoutOrderedColumns();
        }

        private List<String> GetTitleLayoutOrderedColumns()
        {
            // These names must match the designer's column Names. view.Columns[name] returns null
            // for a name it does not find.
            var list = new List<String>() { "colCPFCNPJ", "colValorFace", "colDataEmissao", "colDataVencimento", "colSeuNumero",
                    "colNomeSacado", "colEnderecoCobranca", "colBairro", "colCidade", "colUF", "colCEP", "colTelefoneSacado", "colEmail","colNFe" };

            return list;
        }

        private void HelpDigitoSeparador_MouseHover(object sender, EventArgs e)
        {
            var text = "Separa o número da NFe e o número da duplicata. Ex.: 123456/001";
            TooltipInfoDigitoSeparador.ToolTipIcon = ToolTipIcon.Info;
            TooltipInfoDigitoSeparador.ToolTipTitle = "Caractere separador";

            // The tip opens just below the help icon, at the icon's left edge.
            TooltipInfoDigitoSeparador.Show(text, HelpDigitoSeparador, 0, HelpDigitoSeparador.Height);
        }

        private void HelpDigitoSeparador_MouseLeave(object sender, EventArgs e)
        {
            // Leaving the icon hides the tip at once, without waiting for the tooltip's own delay.
            TooltipInfoDigitoSeparador.Hide(this.HelpDigitoSeparador);
        }
    }
}
