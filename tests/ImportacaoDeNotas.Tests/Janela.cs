using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using NUnit.Framework;

[assembly: SetCulture("pt-BR")]

namespace ImportacaoDeNotas.Tests
{
    /// <summary>
    /// Abre a janela como Program.Main a cria e responde, na ordem dada, os diálogos modais que
    /// ela abrir (MessageBox, OpenFileDialog, SaveFileDialog), guardando o texto de cada mensagem.
    /// </summary>
    public class Janela : IDisposable
    {
        public static readonly string Dados = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Dados");

        public readonly ImportacaoDeNotas Form = new ImportacaoDeNotas();
        public readonly List<string> Mensagens = new List<string>();
        private readonly Queue<Action<Form>> respostas = new Queue<Action<Form>>();
        private readonly Timer timer = new Timer { Interval = 50 };

        public Janela()
        {
            // O diálogo de arquivo do Mono abre na última pasta usada ou, se ela não existe, na Área
            // de Trabalho; sem esta pasta ele mostra um aviso próprio antes de qualquer resposta.
            Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.Desktop));
            timer.Tick += Responde;
            timer.Start();
            Form.Show();
            Application.DoEvents();
        }

        public DataGridView Grade { get { return Campo<DataGridView>(Form, "dgvTitulo"); } }

        public string Rodape
        {
            get { return Campo<Label>(Form, "totFaceValue").Text + " | " + Campo<Label>(Form, "linhaTitulo").Text; }
        }

        public static T Campo<T>(object objeto, string nome)
        {
            return (T)objeto.GetType().GetField(nome, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(objeto);
        }

        public void Menu(string item)
        {
            Campo<ToolStripMenuItem>(Form, item).PerformClick();
        }

        public void Tecla(Keys tecla)
        {
            typeof(Control).GetMethod("OnKeyUp", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(Form, new object[] { new KeyEventArgs(tecla) });
        }

        /// <summary>
        /// Escreve os valores na linha, a partir da primeira coluna, criando as linhas que faltarem.
        /// </summary>
        public void Preencher(int linha, params string[] valores)
        {
            while (Grade.Rows.Count <= linha)
                Grade.Rows.Add();
            for (int i = 0; i < valores.Length; i++)
                Grade.Rows[linha].Cells[i].Value = valores[i];
        }

        public string[] Linha(int linha)
        {
            return Grade.Rows[linha].Cells.Cast<DataGridViewCell>().Select(c => Convert.ToString(c.Value)).ToArray();
        }

        public void Responder(params Action<Form>[] acoes)
        {
            foreach (var acao in acoes)
                respostas.Enqueue(acao);
        }

        public static Action<Form> Botao(string texto)
        {
            return dialogo => dialogo.Controls.OfType<Button>().First(b => b.Text == texto).PerformClick();
        }

        /// <summary>
        /// Digita cada texto no nome do arquivo e confirma: uma pasta abre, nomes entre aspas são
        /// vários arquivos de uma vez.
        /// </summary>
        public static Action<Form> Arquivo(params string[] textos)
        {
            return dialogo =>
            {
                var nome = dialogo.Controls.OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown);
                foreach (var texto in textos)
                {
                    nome.Text = texto;
                    ((IButtonControl)dialogo.AcceptButton).PerformClick();
                }
            };
        }

        private void Responde(object sender, EventArgs e)
        {
            var dialogo = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f != Form && f.Modal && f.Visible);
            if (dialogo == null)
                return;
            var texto = dialogo.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
            if (texto != null)
                Mensagens.Add(dialogo.Text + ": " + texto.GetValue(dialogo));
            // Um diálogo sem resposta prevista é fechado, para que o teste falhe em vez de travar.
            if (respostas.Count == 0)
                dialogo.Close();
            else
                respostas.Dequeue()(dialogo);
        }

        public void Dispose()
        {
            timer.Dispose();
            foreach (var caixa in Application.OpenForms.OfType<CustomMessageBox>().ToList())
                caixa.Dispose();
            Form.Dispose();
        }
    }
}
