namespace ImportacaoDeNotas
{
    partial class ImportacaoDeNotas
    {
        /// <summary>
        /// Variável de designer necessária.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.MenuStrip msRemessa;
        private System.Windows.Forms.ToolStripMenuItem menuToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem validarDadosToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem gerarArquivoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem sairToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem limparTabelaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem removerLinhasSelecionadasDelToolStripMenuItem;
        private System.Windows.Forms.NotifyIcon notifyIcon1;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.ToolStripMenuItem importarXMLNFeToolStripMenuItem;
        private System.Windows.Forms.DataGridView dgvTitulo;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label totFaceValue;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label linhaTitulo;
        private System.Windows.Forms.PictureBox logo;
        private System.Windows.Forms.Label lblLogo;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCPFCNPJ;
        private System.Windows.Forms.DataGridViewTextBoxColumn colValorFace;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDataEmissao;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDataVencimento;
        private System.Windows.Forms.DataGridViewTextBoxColumn colSeuNumero;
        private System.Windows.Forms.DataGridViewTextBoxColumn colNomeSacado;
        private System.Windows.Forms.DataGridViewTextBoxColumn colEnderecoCobranca;
        private System.Windows.Forms.DataGridViewTextBoxColumn colBairro;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCidade;
        private System.Windows.Forms.DataGridViewTextBoxColumn colUF;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCEP;
        private System.Windows.Forms.DataGridViewTextBoxColumn colTelefoneSacado;
        private System.Windows.Forms.DataGridViewTextBoxColumn colEmail;
        private System.Windows.Forms.DataGridViewTextBoxColumn colNFe;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txbDigitoSeparador;
        private System.Windows.Forms.ToolTip TooltipInfoDigitoSeparador;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.PictureBox HelpDigitoSeparador;

        /// <summary>
        /// Limpar os recursos que estão sendo usados.
        /// </summary>
        /// <param name="disposing">true se for necessário descartar os recursos gerenciados; caso contrário, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código gerado pelo Windows Form Designer

        /// <summary>
        /// Método necessário para suporte ao Designer - não modifique 
        /// o conteúdo deste método com o editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImportacaoDeNotas));
            this.msRemessa = new System.Windows.Forms.MenuStrip();
            this.menuToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.removerLinhasSelecionadasDelToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.limparTabelaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.validarDadosToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.gerarArquivoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.importarXMLNFeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sairToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.notifyIcon1 = new System.Windows.Forms.NotifyIcon(this.components);
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.dgvTitulo = new System.Windows.Forms.DataGridView();
            this.colCPFCNPJ = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colValorFace = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDataEmissao = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDataVencimento = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSeuNumero = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colNomeSacado = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colEnderecoCobranca = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colBairro = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colCidade = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colUF = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colCEP = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colTelefoneSacado = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colEmail = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colNFe = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblLogo = new System.Windows.Forms.Label();
            this.totFaceValue = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.linhaTitulo = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.txbDigitoSeparador = new System.Windows.Forms.TextBox();
            this.TooltipInfoDigitoSeparador = new System.Windows.Forms.ToolTip(this.components);
            this.panel2 = new System.Windows.Forms.Panel();
            this.HelpDigitoSeparador = new System.Windows.Forms.PictureBox();
            this.logo = new System.Windows.Forms.PictureBox();
            this.msRemessa.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvTitulo)).BeginInit();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.HelpDigitoSeparador)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.logo)).BeginInit();
            this.SuspendLayout();
            // 
            // msRemessa
            // 
            this.msRemessa.BackColor = System.Drawing.SystemColors.Control;
            this.msRemessa.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuToolStripMenuItem});
            resources.ApplyResources(this.msRemessa, "msRemessa");
            this.msRemessa.Name = "msRemessa";
            // 
            // menuToolStripMenuItem
            // 
            this.menuToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.removerLinhasSelecionadasDelToolStripMenuItem,
            this.limparTabelaToolStripMenuItem,
            this.validarDadosToolStripMenuItem,
            this.gerarArquivoToolStripMenuItem,
            this.importarXMLNFeToolStripMenuItem,
            this.sairToolStripMenuItem});
            this.menuToolStripMenuItem.Name = "menuToolStripMenuItem";
            resources.ApplyResources(this.menuToolStripMenuItem, "menuToolStripMenuItem");
            // 
            // removerLinhasSelecionadasDelToolStripMenuItem
            // 
            this.removerLinhasSelecionadasDelToolStripMenuItem.Name = "removerLinhasSelecionadasDelToolStripMenuItem";
            resources.ApplyResources(this.removerLinhasSelecionadasDelToolStripMenuItem, "removerLinhasSelecionadasDelToolStripMenuItem");
            this.removerLinhasSelecionadasDelToolStripMenuItem.Click += new System.EventHandler(this.removerLinhasSelecionadasDelToolStripMenuItem_Click);
            // 
            // limparTabelaToolStripMenuItem
            // 
            this.limparTabelaToolStripMenuItem.Name = "limparTabelaToolStripMenuItem";
            resources.ApplyResources(this.limparTabelaToolStripMenuItem, "limparTabelaToolStripMenuItem");
            this.limparTabelaToolStripMenuItem.Click += new System.EventHandler(this.limparTabelaToolStripMenuItem_Click);
            // 
            // validarDadosToolStripMenuItem
            // 
            this.validarDadosToolStripMenuItem.Name = "validarDadosToolStripMenuItem";
            resources.ApplyResources(this.validarDadosToolStripMenuItem, "validarDadosToolStripMenuItem");
            this.validarDadosToolStripMenuItem.Click += new System.EventHandler(this.validarDadosToolStripMenuItem_Click);
            // 
            // gerarArquivoToolStripMenuItem
            // 
            this.gerarArquivoToolStripMenuItem.Name = "gerarArquivoToolStripMenuItem";
            resources.ApplyResources(this.gerarArquivoToolStripMenuItem, "gerarArquivoToolStripMenuItem");
            this.gerarArquivoToolStripMenuItem.Click += new System.EventHandler(this.gerarArquivoToolStripMenuItem_Click);
            // 
            // importarXMLNFeToolStripMenuItem
            // 
            this.importarXMLNFeToolStripMenuItem.Name = "importarXMLNFeToolStripMenuItem";
            resources.ApplyResources(this.importarXMLNFeToolStripMenuItem, "importarXMLNFeToolStripMenuItem");
            this.importarXMLNFeToolStripMenuItem.Click += new System.EventHandler(this.importarXMLNFeToolStripMenuItem_Click);
            // 
            // sairToolStripMenuItem
            // 
            this.sairToolStripMenuItem.Name = "sairToolStripMenuItem";
            resources.ApplyResources(this.sairToolStripMenuItem, "sairToolStripMenuItem");
            this.sairToolStripMenuItem.Click += new System.EventHandler(this.Sair);
            // 
            // notifyIcon1
            // 
            resources.ApplyResources(this.notifyIcon1, "notifyIcon1");
            this.notifyIcon1.Click += new System.EventHandler(this.notifyIcon1_Click);
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.Name = "label13";
            // 
            // label14
            // 
            resources.ApplyResources(this.label14, "label14");
            this.label14.Name = "label14";
            // 
            // label15
            // 
            resources.ApplyResources(this.label15, "label15");
            this.label15.Name = "label15";
            // 
            // label16
            // 
            resources.ApplyResources(this.label16, "label16");
            this.label16.Name = "label16";
            // 
            // label17
            // 
            resources.ApplyResources(this.label17, "label17");
            this.label17.Name = "label17";
            // 
            // dgvTitulo
            // 
            this.dgvTitulo.AllowUserToAddRows = false;
            resources.ApplyResources(this.dgvTitulo, "dgvTitulo");
            this.dgvTitulo.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.dgvTitulo.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dgvTitulo.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvTitulo.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colCPFCNPJ,
            this.colValorFace,
            this.colDataEmissao,
            this.colDataVencimento,
            this.colSeuNumero,
            this.colNomeSacado,
            this.colEnderecoCobranca,
            this.colBairro,
            this.colCidade,
            this.colUF,
            this.colCEP,
            this.colTelefoneSacado,
            this.colEmail,
            this.colNFe});
            this.dgvTitulo.Name = "dgvTitulo";
            this.dgvTitulo.ReadOnly = true;
            this.dgvTitulo.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvTitulo_CellEndEdit);
            this.dgvTitulo.RowEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvTitulo_RowEnter);
            this.dgvTitulo.RowsRemoved += new System.Windows.Forms.DataGridViewRowsRemovedEventHandler(this.dgvTitulo_RowsRemoved);
            // 
            // colCPFCNPJ
            // 
            this.colCPFCNPJ.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            resources.ApplyResources(this.colCPFCNPJ, "colCPFCNPJ");
            this.colCPFCNPJ.MaxInputLength = 18;
            this.colCPFCNPJ.Name = "colCPFCNPJ";
            this.colCPFCNPJ.ReadOnly = true;
            // 
            // colValorFace
            // 
            this.colValorFace.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            resources.ApplyResources(this.colValorFace, "colValorFace");
            this.colValorFace.MaxInputLength = 18;
            this.colValorFace.Name = "colValorFace";
            this.colValorFace.ReadOnly = true;
            // 
            // colDataEmissao
            // 
            this.colDataEmissao.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            resources.ApplyResources(this.colDataEmissao, "colDataEmissao");
            this.colDataEmissao.MaxInputLength = 10;
            this.colDataEmissao.Name = "colDataEmissao";
            this.colDataEmissao.ReadOnly = true;
            // 
            // colDataVencimento
            // 
            this.colDataVencimento.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            resources.ApplyResources(this.colDataVencimento, "colDataVencimento");
            this.colDataVencimento.MaxInputLength = 10;
            this.colDataVencimento.Name = "colDataVencimento";
            this.colDataVencimento.ReadOnly = true;
            // 
            // colSeuNumero
            // 
            this.colSeuNumero.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            resources.ApplyResources(this.colSeuNumero, "colSeuNumero");
            this.colSeuNumero.MaxInputLength = 15;
            this.colSeuNumero.Name = "colSeuNumero";
            this.colSeuNumero.ReadOnly = true;
            // 
            // colNomeSacado
            // 
            this.colNomeSacado.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            resources.ApplyResources(this.colNomeSacado, "colNomeSacado");
            this.colNomeSacado.MaxInputLength = 40;
            this.colNomeSacado.Name = "colNomeSacado";
            this.colNomeSacado.ReadOnly = true;
            // 
            // colEnderecoCobranca
            // 
            this.colEnderecoCobranca.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            resources.ApplyResources(this.colEnderecoCobranca, "colEnderecoCobranca");
            this.colEnderecoCobranca.MaxInputLength = 40;
            this.colEnderecoCobranca.Name = "colEnderecoCobranca";
            this.colEnderecoCobranca.ReadOnly = true;
            // 
            // colBairro
            // 
            this.colBairro.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            resources.ApplyResources(this.colBairro, "colBairro");
            this.colBairro.MaxInputLength = 50;
            this.colBairro.Name = "colBairro";
            this.colBairro.ReadOnly = true;
            // 
            // colCidade
            // 
            this.colCidade.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            resources.ApplyResources(this.colCidade, "colCidade");
            this.colCidade.MaxInputLength = 50;
            this.colCidade.Name = "colCidade";
            this.colCidade.ReadOnly = true;
            // 
            // colUF
            // 
            this.colUF.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            resources.ApplyResources(this.colUF, "colUF");
            this.colUF.MaxInputLength = 2;
            this.colUF.Name = "colUF";
            this.colUF.ReadOnly = true;
            // 
            // colCEP
            // 
            this.colCEP.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            resources.ApplyResources(this.colCEP, "colCEP");
            this.colCEP.MaxInputLength = 9;
            this.colCEP.Name = "colCEP";
            this.colCEP.ReadOnly = true;
            // 
            // colTelefoneSacado
            // 
            this.colTelefoneSacado.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            resources.ApplyResources(this.colTelefoneSacado, "colTelefoneSacado");
            this.colTelefoneSacado.MaxInputLength = 13;
            this.colTelefoneSacado.Name = "colTelefoneSacado";
            this.colTelefoneSacado.ReadOnly = true;
            // 
            // colEmail
            // 
            this.colEmail.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            resources.ApplyResources(this.colEmail, "colEmail");
            this.colEmail.MaxInputLength = 255;
            this.colEmail.Name = "colEmail";
            this.colEmail.ReadOnly = true;
            // 
            // colNFe
            // 
            this.colNFe.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            resources.ApplyResources(this.colNFe, "colNFe");
            this.colNFe.MaxInputLength = 100;
            this.colNFe.Name = "colNFe";
            this.colNFe.ReadOnly = true;
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.BackColor = System.Drawing.SystemColors.Control;
            this.panel1.Controls.Add(this.lblLogo);
            this.panel1.Controls.Add(this.totFaceValue);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.linhaTitulo);
            this.panel1.Name = "panel1";
            // 
            // lblLogo
            // 
            resources.ApplyResources(this.lblLogo, "lblLogo");
            this.lblLogo.ForeColor = System.Drawing.Color.ForestGreen;
            this.lblLogo.Name = "lblLogo";
            // 
            // totFaceValue
            // 
            resources.ApplyResources(this.totFaceValue, "totFaceValue");
            this.totFaceValue.Name = "totFaceValue";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // linhaTitulo
            // 
            resources.ApplyResources(this.linhaTitulo, "linhaTitulo");
            this.linhaTitulo.Name = "linhaTitulo";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // txbDigitoSeparador
            // 
            resources.ApplyResources(this.txbDigitoSeparador, "txbDigitoSeparador");
            this.txbDigitoSeparador.Name = "txbDigitoSeparador";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.HelpDigitoSeparador);
            this.panel2.Controls.Add(this.label2);
            this.panel2.Controls.Add(this.txbDigitoSeparador);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // HelpDigitoSeparador
            // 
            this.HelpDigitoSeparador.Image = global::ImportacaoDeNotas.Properties.Resources.help_icon;
            resources.ApplyResources(this.HelpDigitoSeparador, "HelpDigitoSeparador");
            this.HelpDigitoSeparador.Name = "HelpDigitoSeparador";
            this.HelpDigitoSeparador.TabStop = false;
            this.HelpDigitoSeparador.MouseLeave += new System.EventHandler(this.HelpDigitoSeparador_MouseLeave);
            this.HelpDigitoSeparador.MouseHover += new System.EventHandler(this.HelpDigitoSeparador_MouseHover);
            // 
            // logo
            // 
            resources.ApplyResources(this.logo, "logo");
            this.logo.Name = "logo";
            this.logo.TabStop = false;
            // 
            // ImportacaoDeNotas
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoValidate = System.Windows.Forms.AutoValidate.EnablePreventFocusChange;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.logo);
            this.Controls.Add(this.dgvTitulo);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.msRemessa);
            this.KeyPreview = true;
            this.MainMenuStrip = this.msRemessa;
            this.Name = "ImportacaoDeNotas";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.AutoSizeChanged += new System.EventHandler(this.ImportacaoDeNotas_AutoSizeChanged);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ImportacaoDeNotas_FormClosing);
            this.Load += new System.EventHandler(this.ImportacaoDeNotas_Load);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.ImportacaoDeNotas_KeyUp);
            this.msRemessa.ResumeLayout(false);
            this.msRemessa.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvTitulo)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.HelpDigitoSeparador)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.logo)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
