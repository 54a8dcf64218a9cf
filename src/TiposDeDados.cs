namespace ImportacaoDeNotas
{
    // Marcadores usados apenas como typeof(...) em Validacao.DataType, para que
    // Formatacoes.formataValores escolha o formatador da coluna.
    public class Integer { }
    public class TelephoneType { }
    public class CepType { }
    public class UFType { }
    public class CPFCNPJType { }
    public class EmailType { }
}
